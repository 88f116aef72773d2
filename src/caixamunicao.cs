/*
 * Acts as an ammo pickup. When the player enters its trigger and any of the three controles ammo
 * counts is under its limit, it adds 5, 15 and 3 to them, spawns a sound object and removes
 * itself.
 */
using UnityEngine;

public class caixamunicao : MonoBehaviour
{
    public GameObject municaosom;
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
            // Only one count has to be low, so the others can pass their limits; for example,
            // amouzi at 200 becomes 215.
            if (controles.amouzi < 200 || controles.amoshot < 60 || controles.amolaser < 20)
            {
                if (!pegou)
                {
                    controles.amoshot += 5;
                    controles.amouzi += 15;
                    controles.amolaser += 3;
                    pegou = true;
                }
                Instantiate(municaosom, Vector3.zero, Quaternion.identity);
                Destroy(gameObject);
            }
            
        }
    }
    void OnCollisionEnter(Collision collision)
    {

    }
}
