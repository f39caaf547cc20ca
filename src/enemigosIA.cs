/*
 * Drives one enemy each frame against targetObject: Update chooses between dying, approaching and
 * an attack cycle, and hands off to aproximado while closing in and to ataque once atacando is
 * set. The methods share the flags atacando and lanzandoAtaque and the timers tiemporRegreso and
 * recarga. They change what the model plays only by writing the state string on the
 * animacionPlayer found on modelo. Whenever the body backs away, the modelo child is yawed 180
 * degrees so it appears to run the way it moves.
 */
using System;
using UnityEngine;

[Serializable]
public class enemigosIA : MonoBehaviour
{
	public virtual void Main()
	{
	}

	public double idMonstruo;
	public double Vida;
	public GameObject modelo;
	public bool animacionAtaque;
	public bool huye;
	public GameObject poder1;
	public Transform posicionPoder;
	/// <summary>
	/// Approach speed in units per second passed to MoveTowards, 0.2 by default.
	/// </summary>
	public double smooth;
	public GameObject targetObject;

	private Transform target;
	private animacionPlayer animaciones;
	/// <summary>
	/// Seconds spent in the current ataque swing; zeroed every frame while not attacking and when a
	/// swing ends after 0.8 s.
	/// </summary>
	private double tiemporRegreso;
	private bool lanzandoAtaque;
	private bool atacando;
	/// <summary>
	/// Cooldown in seconds after a projectile; it starts at 0, so the first attacking frame goes
	/// straight to ataque.
	/// </summary>
	private double recarga;

	public enemigosIA()
	{
		Vida = 50.0;
		huye = true;
		smooth = 0.2f;
	}

	public virtual void Start()
	{
		target = targetObject.transform;
	}

	public virtual void Update()
	{
		// Nothing runs while targetObject is unassigned or destroyed, since Unity's bool
		// conversion is false for both.
		if (this.targetObject)
		{
			target = targetObject.transform;
			animaciones = (animacionPlayer)modelo.gameObject.GetComponent(typeof(animacionPlayer));
			if (Vida <= 0.0)
			{
				// The collider is turned off first so the dying enemy stops taking hits during the
				// 3 s before removal.
				GetComponent<Collider>().enabled = false;
				animaciones.estados = "muerte";
				Destroy(gameObject, 3f);
			}
			else if (!atacando)
			{
				double distancia = Vector3.Distance(target.position, this.transform.position);
				// Beyond 25 units the enemy idles; within it aproximado decides whether to walk
				// in, start attacking or back off.
				if (distancia <= 25)
				{
					aproximado(distancia);
				}
				else
				{
					animacionAtaque = false;
					animaciones.estados = "Standbye";
				}

				tiemporRegreso = 0.0;
			}
			else
			{
				// Cooldown branch. Example: after a launch sets recarga to 3, the enemy idles
				// until it drops below 2, then for 2 s faces the player and retreats if closer
				// than 1 unit, and once below 0 calls ataque again to finish the swing.
				recarga -= 1 * Time.deltaTime;
				if (!(recarga >= 0.0))
				{
					Vector3 angulos = modelo.transform.localEulerAngles;
					angulos.y = 0;
					modelo.transform.localEulerAngles = angulos;
					ataque();
				}
				else if (!(recarga >= 2.0))
				{
					Vector3 posicionMirada = new Vector3(target.position.x, this.transform.position.y, target.position.z);
					transform.LookAt(posicionMirada);

					double distancia = Vector3.Distance(target.position, this.transform.position);
					// Closer than 1 unit: translating along local -z at 3 units/s moves away from
					// the target just faced, with the model flipped 180 so it faces its motion.
					if (!(distancia >= 1.0))
					{
						animaciones.estados = "Run";
						Vector3 angulos = modelo.transform.localEulerAngles;
						angulos.y = 180;
						modelo.transform.localEulerAngles = angulos;
						transform.Translate(new Vector3(0, 0, -3) * Time.deltaTime);
					}
					else
					{
						animaciones.estados = "Standbye";
						Vector3 angulos = modelo.transform.localEulerAngles;
						angulos.y = 0;
						modelo.transform.localEulerAngles = angulos;
					}
				}
				else
				{
					animaciones.estados = "Standbye";
				}
			}
		}
	}
	/// <summary>
	/// Picks behaviour by distance band: over 12 units walk in, over 1 up to 12 switch to
	/// attacking, and 1 or less back off when huye is set or play Atack1 in place otherwise.
	/// </summary>
	public virtual void aproximado(double dist)
	{
		// The look point keeps the enemy's own height, so LookAt turns it only about the vertical
		// axis.
		Vector3 posicionMirada = new Vector3(target.position.x, this.transform.position.y, target.position.z);
		if (!(dist <= 12))
		{
			Vector3 angulos = modelo.transform.localEulerAngles;
			angulos.y = 0;
			modelo.transform.localEulerAngles = angulos;
			transform.LookAt(posicionMirada);
			animaciones.estados = "Run";
			transform.position = Vector3.MoveTowards(transform.position, posicionMirada, (float)(smooth * Time.deltaTime));
		}
		else if (!(dist <= 1))
		{
			tiemporRegreso = 0.0;
			// From the next Update on, the atacando branch runs instead of this method.
			atacando = true;
		}
		else if (huye)
		{
			animaciones.estados = "Run";
			if (!(dist <= 1))
			{
				Vector3 angulos = modelo.transform.localEulerAngles;
				angulos.y = 180;
				modelo.transform.localEulerAngles = angulos;
				transform.Translate(new Vector3(0, 0, -3) * Time.deltaTime);
			}
			else
			{
				transform.LookAt(posicionMirada);
				Vector3 angulos = modelo.transform.localEulerAngles;
				angulos.y = 180;
				modelo.transform.localEulerAngles = angulos;
				transform.Translate(new Vector3(0, 0, -3) * Time.deltaTime);
			}
		}
		else
		{
			transform.LookAt(posicionMirada);
			animaciones.estados = "Atack1";
			Vector3 angulos = modelo.transform.localEulerAngles;
			angulos.y = 0;
			modelo.transform.localEulerAngles = angulos;
			transform.position = Vector3.MoveTowards(transform.position, this.transform.position, (float)(smooth * Time.deltaTime));
		}
	}

	/// <summary>
	/// Runs one swing: tiemporRegreso grows each frame, after 0.6 s a single projectile is fired
	/// and recarga is set to 3, and once past 0.8 s the swing ends and atacando is cleared so
	/// Update returns to approaching.
	/// </summary>
	public virtual void ataque()
	{
		if (!(tiemporRegreso <= 0.8f))
		{
			tiemporRegreso = 0;
			lanzandoAtaque = false;
			atacando = false;
		}
		else
		{
			Vector3 posicionMirada = new Vector3(target.position.x, this.transform.position.y, target.position.z);
			tiemporRegreso += 1 * Time.deltaTime;
			transform.LookAt(posicionMirada);
			animaciones.estados = "Atack1";
			Vector3 angulos = modelo.transform.localEulerAngles;
			angulos.y = 0;
			modelo.transform.localEulerAngles = angulos;
			transform.position = Vector3.MoveTowards(transform.position, this.transform.position, (float)(smooth * Time.deltaTime));
			// lanzandoAtaque limits each swing to one projectile even though later frames still
			// pass the time test.
			if (!lanzandoAtaque && !(tiemporRegreso <= 0.6f))
			{
				GameObject proyectil = Instantiate(poder1, posicionPoder.position, posicionPoder.rotation) as GameObject;
				Rigidbody cuerpo = proyectil.GetComponent(typeof(Rigidbody)) as Rigidbody;
				// VelocityChange ignores mass, and the (0, 3, 15) is in the projectile's own axes,
				// so it leaves at 15 units/s along posicionPoder's forward and 3 up.
				cuerpo.AddRelativeForce(new Vector3(0, 3, 15), ForceMode.VelocityChange);
				// Rewinds the three attack clips named on animacionPlayer back to their start.
				animaciones.animation.Rewind(animaciones.atack1Animacion.name);
				animaciones.animation.Rewind(animaciones.atack2Animacion.name);
				animaciones.animation.Rewind(animaciones.atack3Animacion.name);
				recarga = 3;
				lanzandoAtaque = true;
			}
		}
	}
}
