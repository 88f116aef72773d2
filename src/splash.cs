/*
 * Raises the target frame rate at start and loads the menu scene once the animator enters the
 * splash2 state on layer 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class splash : MonoBehaviour
{
    public Animator splashanim;
    void Start()
    {
        Application.targetFrameRate = 300;
    }

    // Update is called once per frame
    void Update()
    {
        if (splashanim.GetCurrentAnimatorStateInfo(0).IsName("splash2"))
        {
            SceneManager.LoadScene("menu");
        }
    }
}
