/*
 * Moves a character forward along local z while an on-screen button is held, and can spawn a shot
 * with a short light flash. OnPointerDown picks a flag from this GameObject's name and marks
 * walking. OnPointerUp clears all flags and sets the idle trigger. Update moves the character only
 * on the cimab flag, resets its rotation to zero and keeps the walking trigger set each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class cima : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject tiro;
    public GameObject personagem;
    public GameObject luztiro;
    public GameObject lugartiro;
    public Animator personagemanim;
    bool andando;
    float x;
    float y;
    float z;
    public float speed;
    float rotx;
    bool cimab;
    bool baixo;
    bool direita;
    bool esquerda;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(andando);
        if (cimab)
        {

            z = personagem.transform.localPosition.z;
            // At speed 2 and 60 frames per second, z grows by about 0.033 per frame, which is 2
            // units per second.
            z += Time.deltaTime * speed;
            personagem.transform.localPosition = new Vector3(personagem.transform.localPosition.x, personagem.transform.localPosition.y, z);
            // Zero rotation faces forward, while baixo uses 180 degrees for the reverse direction.
            personagem.transform.localEulerAngles = Vector3.zero;
            personagemanim.ResetTrigger("idle");
            personagemanim.SetTrigger("andando");
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
        // Update here moves the character only when this GameObject is named cima.
        if (gameObject.name == "cima")
        {
            cimab = true;
        }
        if(gameObject.name == "baixo")
        {
            baixo = true;
        }
        if(gameObject.name == "direita")
        {
            direita = true;
        }
        if (gameObject.name == "esquerda")
        {
            esquerda = true;
        }

        andando = true;
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        cimab = false;
        baixo = false;
        direita = false;
        esquerda = false;
        andando = false;
        // Resetting andando before setting idle keeps a pending walk trigger from firing after
        // release.
        personagemanim.ResetTrigger("andando");
        personagemanim.SetTrigger("idle");
    }

    public void atirar()
    {
        GameObject disparo = Instantiate(tiro, lugartiro.transform.position, Quaternion.identity);
        // Setting the scale after spawning overrides the prefab's own scale.
        disparo.transform.localScale = new Vector3(.21f, .06f, .13f);
        StartCoroutine(tempoluz());
    }
    /// <summary>
    /// The flash waits 0.1 seconds of scaled time, so a zero timeScale holds the light on.
    /// </summary>
    IEnumerator tempoluz()
    {
        luztiro.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        luztiro.gameObject.SetActive(false);
    }
}
