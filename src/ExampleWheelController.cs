/*
 * Rolls a Rigidbody wheel with the arrow keys and passes its spin to a renderer's material. Start
 * caches the Rigidbody and raises its angular speed cap. Each Update adds torque about the local x
 * axis, then scales the x angular velocity into a clamped material value.
 */
using UnityEngine;


public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;
    public Renderer motionVectorRenderer;

    private Rigidbody m_Rigidbody;

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        m_Rigidbody.maxAngularVelocity = 100f;
    }

    void Update()
    {
        // Simple wheel controller.
        if (Input.GetKey(KeyCode.UpArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(-1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(+1f * acceleration, 0f, 0f), ForceMode.Acceleration);
        }

        // This is to visually exaggerate wheel rotations.
        // It's not related to the post-processing effect.
        float rollingx = -m_Rigidbody.angularVelocity.x / 100f;

        if (motionVectorRenderer)
        {
            // Example: an x angular velocity of -40 gives rollingx 0.4, which is clamped to 0.25.
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(rollingx, -0.25f, 0.25f));
        }
    }
}
