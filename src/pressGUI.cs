/*
 * Each frame tints its GUITexture with color2 while players.ensimaDePaneles is true, and with
 * color1 otherwise.
 */
using UnityEngine;

[System.Serializable]
public class pressGUI : MonoBehaviour
{
    public	Color color1;
    public	Color color2;
    public double tipo;
    public pressGUI()
    {

    }
    public virtual void Start()
    {

    }
    public virtual void Update()
    {
        if (players.ensimaDePaneles){guiTexture.color = color2;}else{guiTexture.color = color1;}
    }
    public virtual void Main()
    {
    }
}
