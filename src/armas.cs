/*
 * On Start it can create a sound object once. On a collision it spawns the explosion prefab at the
 * first contact point. If the hit object is tagged as an enemy or a player, it subtracts dano from
 * that object's players vida. It then destroys itself when destruirContacto is set.
 */
using UnityEngine;

[System.Serializable]
public class armas : MonoBehaviour
{
      public double dano;
	  public 	GameObject explosion;
	  public 	bool instanciarSonido;
	  public 	GameObject Sonido;
      public bool destruirContacto;
	  public 	bool efectoExplosion;
	  public 	bool antiguoScript;
      public armas()
    {
        dano = 10;
        destruirContacto = true;
        efectoExplosion = true;
        antiguoScript = true;
    }
    public virtual void Start()
    {
		if(instanciarSonido){
    	Instantiate(Sonido,transform.position,transform.rotation); 
		instanciarSonido = false;
		}
    }
    public virtual void OnCollisionEnter(Collision collsionando)
    {
		ContactPoint contact = collsionando.contacts[0];
		Vector3 explosionPos = contact.point;
		// The effect's up axis is turned onto the surface normal, so it points away from the
		// surface that was hit.
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
		if(efectoExplosion)Instantiate(explosion, explosionPos, rot); 
		if(collsionando.gameObject.tag == "EnemigosTag" || collsionando.gameObject.tag == "JugadorTag"){
		// Objects with these tags are expected to carry a players component. The result is cast to
		// int, so vida 100 with dano 2.5 becomes 97.
		players atributos = (players)collsionando.gameObject.GetComponent(typeof(players));
			atributos.vida = (int)(atributos.vida - dano);
 		}
		if(destruirContacto)Destroy(gameObject);
    }
    public virtual void Main()
    {
    }
}
