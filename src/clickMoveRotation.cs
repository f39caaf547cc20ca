/*
 * Turns the character to face the clicked or tapped point without moving it; clickMovePosition
 * does the walking, and its static marcando and moviendome flags decide when a tap may turn the
 * character. Clicks on the three GUI textures and on walls are ignored. An enemy hit makes the
 * character face the enemy's transform rather than the surface point. The facing point keeps the
 * character's own height, so the rotation only turns about the vertical axis.
 */
using System;
using UnityEngine;


[Serializable]
public class clickMoveRotation : MonoBehaviour
{
    public double smooth = 0.2f;
    public double smoothRotation = 0.3f;
    public float distance = 5.0f;

    private float yVelocity = 0.0f;
    private float yAngle = 0.0f;
    private Vector3 targetPosition;
    /// <summary>
    /// Last point the character was turned toward, stored at the character's height.
    /// </summary>
    public Vector3 targetPoint;

    private animacionPlayer animaciones;

    public GameObject modelo;
    /// <summary>
    /// -1 - 256 = -257, so every layer except layer 8 is hit.
    /// </summary>
    public int layerMask = -1 - (1 << 8);
    private RaycastHit selected = new RaycastHit();
    public GameObject guiTextura;
    public GameObject guiTextura2;
    public GameObject guiTextura3;

    /// <summary>
    /// Touches still down this frame, recounted by contandoDedos.
    /// </summary>
    private int fingerCount;

    // Use this for initialization
    public virtual void Start()
    {
        // HitTest in Update and touschScreen depends on these objects being found by name.
        guiTextura = GameObject.Find("GUIMagia");
        guiTextura2 = GameObject.Find("GUIataque");
        guiTextura3 = GameObject.Find("GUIrecoverMagia");
    }

    public virtual void Update()
    {
        // All turning pauses while EscenarioDatos.ensimaDePaneles is set.
        if (!EscenarioDatos.ensimaDePaneles)
        {
            animaciones = (animacionPlayer) modelo.gameObject.GetComponent(typeof (animacionPlayer));

            if (cerrarAplicacion.androidSo)
            {
                contandoDedos();
                touschScreen();
            }

            else if ((animaciones.estados != "Atack2") && (animaciones.estados != "Atack2") && (animaciones.estados != "Magia"))
            {
                if (Input.GetKeyDown(KeyCode.Mouse0) || Input.GetKeyDown(KeyCode.Mouse1))
                {
                    if (!guiTextura.guiTexture.HitTest(Input.mousePosition) &&
                        !guiTextura2.guiTexture.HitTest(Input.mousePosition) &&
                        !guiTextura3.guiTexture.HitTest(Input.mousePosition))
                    {
                        var ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray1, out selected, float.PositiveInfinity, layerMask) && (selected.collider.gameObject.tag != "muro"))
                        {
                            // A non-enemy hit aims at the hit point; an enemy hit aims at the
                            // enemy's pivot, so clicking the edge of an enemy still faces its
                            // centre.
                            if (selected.collider.gameObject.tag != "EnemigosTag")
                            {
                                targetPosition = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                                targetPoint = targetPosition;
                                var rotation = Quaternion.LookRotation(targetPoint - transform.position);
                                transform.rotation = rotation;
                            }
                            else
                            {
                                targetPosition = new Vector3(selected.collider.gameObject.transform.position.x,
                                    transform.position.y, selected.collider.gameObject.transform.position.z);
                                targetPoint = targetPosition;
                                var rotation = Quaternion.LookRotation(targetPoint - transform.position);
                                transform.rotation = rotation;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// While marcando, only a two-finger touch made when clickMovePosition is not walking turns the
    /// character, aiming the coming power. Otherwise every touch that began this frame turns it
    /// toward the raw hit point.
    /// </summary>
    public virtual void touschScreen()
    {
        if (!guiTextura.guiTexture.HitTest(Input.mousePosition) &&
            !guiTextura2.guiTexture.HitTest(Input.mousePosition) &&
            !guiTextura3.guiTexture.HitTest(Input.mousePosition))
            for (var touchCount = 0; touchCount < Input.touchCount; touchCount++)
            {
                if (Input.GetTouch(touchCount).phase == TouchPhase.Began)
                {
                    var ray = Camera.main.ScreenPointToRay(Input.GetTouch(touchCount).position);
                    if (Physics.Raycast(ray, out selected, float.PositiveInfinity, layerMask) &&
                        Physics.Raycast(ray, out selected, float.PositiveInfinity, layerMask) &&
                        (selected.collider.gameObject.tag != "muro"))
                    {
                        if (clickMovePosition.marcando)
                        {
                            if ((fingerCount == 2) && clickMovePosition.moviendome == false)
                            {
                                if (selected.collider.gameObject.tag != "EnemigosTag")
                                {
                                    targetPosition = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                                    targetPoint = targetPosition;
                                    var rotation = Quaternion.LookRotation(targetPoint - transform.position);
                                    transform.rotation = rotation;
                                }
                                else
                                {
                                    targetPosition = new Vector3(selected.collider.gameObject.transform.position.x,
                                        transform.position.y, selected.collider.gameObject.transform.position.z);
                                    targetPoint = targetPosition;
                                    var rotation = Quaternion.LookRotation(targetPoint - transform.position);
                                    transform.rotation = rotation;
                                }
                            }
                        }
                        else
                        {
                            // Outside marcando, the hit point is used even for enemies.
                            targetPosition = new Vector3(selected.point.x, transform.position.y, selected.point.z);
                            targetPoint = targetPosition;
                            var rotation = Quaternion.LookRotation(targetPoint - transform.position);
                            transform.rotation = rotation;
                        }
                    }
                }
            }
    }

    /// <summary>
    /// Same touch count as clickMovePosition.contandoDedos, kept separately for this component.
    /// </summary>
    public virtual void contandoDedos()
    {
        fingerCount = 0;
        foreach (var touch in Input.touches)
            if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
                fingerCount++;
    }


    public virtual void Main()
    {
    }
}
