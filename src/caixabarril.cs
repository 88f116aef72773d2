/*
 * Acts as a barrel ammo pickup. When an object tagged player enters its trigger while the count is
 * below 10, it adds 2 to btbarril.amobarril, spawns a sound object and destroys itself.
 */
using UnityEngine;

public class caixabarril : MonoBehaviour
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
            if (btbarril.amobarril < 10)
            {
                // pegou blocks a second trigger call from adding again before Destroy takes
                // effect; at full ammo the box stays in place.
                if (!pegou)
                {
                    btbarril.amobarril += 2;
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
