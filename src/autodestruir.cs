/*
 * Destroys its GameObject tiempo seconds after Start. The default is 2 seconds.
 */
using UnityEngine;

[System.Serializable]
public class autodestruir : MonoBehaviour
{
      public double tiempo;
    public autodestruir()
    {
        tiempo = 2;
    }
    public virtual void Start()
    {
		Destroy(gameObject, (float)tiempo); 
    }
    public virtual void Main()
    {
    }
}
