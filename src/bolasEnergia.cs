/*
 * Mana pickup. aumentarMana takes an index into generalesArea.jugadores, plays a sound, adds
 * cantidad to that player's mana without going past manaTotal, and then destroys the pickup.
 */
using UnityEngine;

[System.Serializable]
public class bolasEnergia : MonoBehaviour
{
      public double cantidad;
	  public 	GameObject Sonido;
      public double distancia;
      public double velocidad;
      public bool fijadoPlayer;
    public bolasEnergia()
    {
        cantidad = 10;
        distancia = 3;
        velocidad = 7;
    }
    public virtual void Start()
    {
    }
    public virtual void aumentarMana(int id)
    {

    	Instantiate(Sonido,transform.position,transform.rotation); 
		players player = (players)generalesArea.jugadores[id].gameObject.GetComponent(typeof(players));
		player.mana = (int)(player.mana + cantidad);
		// For example, mana 95 plus cantidad 10 gives 105, which is clamped to a manaTotal of 100.
		if(player.mana > player.manaTotal)player.mana = player.manaTotal;
		Destroy(gameObject);
    }
    public virtual void Main()
    {
    }
}
