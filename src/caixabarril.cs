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
                if (!pegou)
                {
                    btbarril.amobarril += 2;
                    pegou = true;
                }
                Instantiate(municaosom, new Vector3(0, 0, 0), Quaternion.identity);
                Destroy(gameObject);
            }
            
            
        }
    }
    void OnCollisionEnter(Collision collision)
    {

    }
}
