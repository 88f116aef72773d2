/*
 * Acts as a health pickup. When the player enters its trigger with Player.vida below 10, it adds 2
 * health, spawns a sound object and destroys the box.
 */
using UnityEngine;

public class caixasaude : MonoBehaviour
{
    public GameObject saudesom;
    bool pegou;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "player")
        {
            // At 9 health this gives 11; at 10 or more the box is left in place.
            if(Player.vida < 10)
            {
                if (!pegou)
                {
                    Player.vida += 2;
                    pegou = true;
                }
                Instantiate(saudesom, Vector3.zero, Quaternion.identity);
                Destroy(gameObject);
            }
            
        }
    }
    void OnCollisionEnter(Collision collision)
    {

    }
}
