/*
 * Makes a barrel explode when it is hit by an object with any of four tags, then removes it once
 * its animator reaches the explosion state. A hit sets the explodiu trigger, spawns an effect
 * object at the world origin and starts a timer that Update accumulates. Destruction comes from
 * the animator state check in Update.
 */
using UnityEngine;

public class barril : MonoBehaviour
{
    Animator barrilanim;
    float destroi;
    bool destroitempo;
    public GameObject someplosao;
    void Start()
    {
        barrilanim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (destroitempo)
        {
            destroi += Time.deltaTime;
        }
        // Layer 0 is checked every frame, and the object is destroyed on the first frame the
        // current state is named explodiu.
        if (barrilanim.GetCurrentAnimatorStateInfo(0).IsName("explodiu"))
        {
            Destroy(gameObject);
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        // Every matching tag runs the same three steps, so another hit before destruction sets the
        // trigger again and spawns another effect.
        if(collision.gameObject.tag == "tiro")
        {
            barrilanim.SetTrigger("explodiu");
            Instantiate(someplosao, Vector3.zero, Quaternion.identity);
            destroitempo = true;
        }
        if (collision.gameObject.tag == "explosao")
        {
            barrilanim.SetTrigger("explodiu");
            Instantiate(someplosao, Vector3.zero, Quaternion.identity);
            destroitempo = true;
        }
        if (collision.gameObject.tag == "explosaoinimigo")
        {
            barrilanim.SetTrigger("explodiu");
            Instantiate(someplosao, Vector3.zero, Quaternion.identity);
            destroitempo = true;
        }
        if (collision.gameObject.tag == "tiroinimigo")
        {
            barrilanim.SetTrigger("explodiu");
            Instantiate(someplosao, Vector3.zero, Quaternion.identity);
            destroitempo = true;
        }
        
    }
}
