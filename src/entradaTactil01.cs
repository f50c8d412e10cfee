/*
 * Reads touch and tilt input for the Car01 scene and passes it through Car01's static fields.
 * Update forwards to GetPhone only while Car01.juego is true and Car01.controlCLenta is false.
 * GetPhone handles the back key and button taps when a touch ends, then sets throttle, brake
 * lights and steering every frame. Only the first touch is examined.
 */
using System;
using UnityEngine;

[System.Serializable]
public class entradaTactil01 : MonoBehaviour
{
    public GameObject cam1;

    public GameObject cam2;

    private Car01 car;

    public virtual void Awake()
    {
        this.car = (Car01)this.transform.GetComponent(typeof(Car01));
    }

    public virtual void Start()
    {
        this.cam1.transform.position = this.transform.FindChild("gizmoCamaraOut").transform.position;
        this.cam1.SetActive(true);
        this.cam2.SetActive(false);
        // The outside camera (cam1) starts active, matching flipCam = 1.
        Car01.flipCam = 1;
    }

    public virtual void Update()
    {
        if (Car01.juego == true && !Car01.controlCLenta)
        {
            this.GetPhone();
        }
    }

    public virtual void GetPhone()
    {
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("zrate");
        }
        if (Input.touchCount > 0)
        {
            // Buttons react only on the frame the first touch lifts, so a held touch triggers them
            // once.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (GameObject.Find("GUIreset").guiTexture.HitTest(Input.GetTouch(0).position))
                {
                    Application.LoadLevel("escena01");
                }
                if (GameObject.Find("GUIexit").guiTexture.HitTest(Input.GetTouch(0).position))
                {
                    Application.LoadLevel("escena00");
                }
                if (GameObject.Find("GUIfantasma").guiTexture.enabled && GameObject.Find("GUIfantasma").guiTexture.HitTest(Input.GetTouch(0).position))
                {
                    // flipfantasma alternates between 1 (ghost visible) and -1 (hidden) on each
                    // tap.
                    Car01.flipfantasma *= -1;
                    if (Car01.flipfantasma == -1)
                    {
                        GameObject.Find("fantasmaCarroceria").renderer.enabled = false;
                        GameObject.Find("fantasmaRueda").renderer.enabled = false;
                        GameObject.Find("fantasmaRueda01").renderer.enabled = false;
                        GameObject.Find("fantasmaRueda02").renderer.enabled = false;
                        GameObject.Find("fantasmaRueda03").renderer.enabled = false;
                        GameObject.Find("nombre").renderer.enabled = false;
                        // Lower alpha on the button marks the ghost as hidden. The second branch
                        // restores 0.5.
                        GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
                    }
                    if (Car01.flipfantasma == 1)
                    {
                        GameObject.Find("fantasmaCarroceria").renderer.enabled = true;
                        GameObject.Find("fantasmaRueda").renderer.enabled = true;
                        GameObject.Find("fantasmaRueda01").renderer.enabled = true;
                        GameObject.Find("fantasmaRueda02").renderer.enabled = true;
                        GameObject.Find("fantasmaRueda03").renderer.enabled = true;
                        GameObject.Find("GUIfantasma").guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
                    }
                }
                // The camera toggle works only when the global coche is 1. Both states reset the
                // camera tilt and distance. The driver and helmet are hidden in the second camera
                // and shown again in the first.
                if (@global.coche == 1 && GameObject.Find("GUIcamara").guiTexture.HitTest(Input.GetTouch(0).position))
                {
                    Car01.flipCam *= -1;
                    if (Car01.flipCam == -1)
                    {
                        this.cam2.SetActive(true);
                        this.cam1.SetActive(false);
                        Car01.inclinaCam = 0;
                        Car01.alejaCam = 0;
                        this.transform.FindChild("conductor").renderer.enabled = false;
                        this.transform.FindChild("casco").renderer.enabled = false;
                    }
                    if (Car01.flipCam == 1)
                    {
                        this.cam1.SetActive(true);
                        this.cam2.SetActive(false);
                        Car01.inclinaCam = 0;
                        Car01.alejaCam = 0;
                        this.cam1.transform.position = this.transform.FindChild("gizmoCamaraOut").transform.position;
                        this.transform.FindChild("conductor").renderer.enabled = true;
                        this.transform.FindChild("casco").renderer.enabled = true;
                    }
                }
            }
        }
        // Throttle is recomputed from scratch each call, so it returns to 0 when no button is
        // held.
        Car01.posAcelerador = 0;
        if (Input.touchCount > 0)
        {
            if (GameObject.Find("GUIacelerador").guiTexture.HitTest(Input.GetTouch(0).position))
            {
                Car01.posAcelerador = 1;
            }
        }
        if (Input.touchCount > 0)
        {
            // Brake is checked after the accelerator, so if the first touch hits both it wins with
            // -1.
            if (GameObject.Find("GUIfreno").guiTexture.HitTest(Input.GetTouch(0).position))
            {
                Car01.posAcelerador = -1;
            }
        }
        if (Car01.posAcelerador < 0)
        {
            GameObject.Find("luzFrenosA").renderer.enabled = true;
            GameObject.Find("luzFrenosB").renderer.enabled = true;
        }
        else
        {
            GameObject.Find("luzFrenosA").renderer.enabled = false;
            GameObject.Find("luzFrenosB").renderer.enabled = false;
        }
        // Tilt is clamped to plus or minus 0.33, so steering is limited to 0.33 * 2.2 = 0.726
        // either way.
        float x = Input.acceleration.x;
        if (x > 0.33f)
        {
            x = 0.33f;
        }
        if (x < -0.33f)
        {
            x = -0.33f;
        }
        Car01.posVolante = x * 2.2f;
    }
}
