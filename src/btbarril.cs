/*
 * Runs a barrel-drop button that unlocks from wave 6 and spends a shared ammo count. Update swaps
 * the button sprite and lock text by respawinimigos.wave, caps amobarril at 10 and displays it,
 * and also drops a barrel on the X key. A pointer press does the same drop. Both paths need the
 * player alive, ammo above zero and wave 6 or later. They then play the drop sound, spawn the
 * barrel at direcao's position and use up one round.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class btbarril : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject direcao;
    public GameObject barril;
    public AudioSource tiros;
    public GameObject municao;
    public Text txtlock;
    Button bt;
    bool tirob;
    public int arma;
    float tempouzi;
    public Text barrilamo;
    public static int amobarril;

    void Start()
    {
        // amobarril is static so that caixabarril pickups can add to it; Start resets it to 10
        // each time this object starts.
        amobarril = 10;
        bt = GetComponent<Button>();
    }

    void Update()
    {
        
        // One of these two branches runs every frame, so the sprite is loaded from Resources on
        // every Update.
        if(respawinimigos.wave < 6 )
        {
            //desativa
            bt.image.sprite = Resources.Load<Sprite>("itemtravado");
            municao.gameObject.SetActive(false);
            txtlock.gameObject.SetActive(true);

        }
        if (respawinimigos.wave >= 6)
        {
            //ativa
            bt.image.sprite = Resources.Load<Sprite>("barril");
            txtlock.gameObject.SetActive(false);
            municao.gameObject.SetActive(true);
        }
        // Pickups can overshoot: 9 plus 2 gives 11, which is cut back to 10 here.
        if(amobarril > 10)
        {
            amobarril = 10;
        }
        // The #0 format always prints at least one digit, so an empty count shows as 0.
        barrilamo.text = amobarril.ToString("#0");

        if (Input.GetKeyDown(KeyCode.X))
        {
            
            if (!Player.morreu)
            {
                if (amobarril > 0 && respawinimigos.wave >= 6)
                {
                    tiros.clip = Resources.Load<AudioClip>("dropbarril");
                    tiros.Play();
                    GameObject atirei = Instantiate(barril);
                    atirei.transform.position = direcao.transform.position;
                    amobarril--;
                }
                
            }
        }
        
    }


     public void OnPointerDown(PointerEventData eventData)
    {

        
        if (!Player.morreu)
        {
            if (amobarril > 0)
            {
                if (respawinimigos.wave >= 6)
                {
                    tiros.clip = Resources.Load<AudioClip>("dropbarril");
                    tiros.Play();
                    GameObject atirei = Instantiate(barril);
                    atirei.transform.position = direcao.transform.position;
                    amobarril--;
                }
            }
            
        }
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        tirob = false;
    }

    public void atirar()
    {
        
    }
}
