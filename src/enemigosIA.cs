/*
 * Drives one enemy each frame against targetObject: Update chooses between dying, approaching and
 * an attack cycle, and hands off to aproximado while closing in and to ataque once atacando is
 * set. The methods share the flags atacando and lanzandoAtaque and the timers tiemporRegreso and
 * recarga. They change what the model plays only by writing the state string on the
 * animacionPlayer found on modelo. Whenever the body backs away, the modelo child is yawed 180
 * degrees so it appears to run the way it moves.
 */
using System;
using Boo.Lang.Runtime;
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
		if ((bool)this.targetObject)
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
				Vector3 position19 = target.position;
				Vector3 position20 = this.transform.position;
				double num6 = Vector3.Distance(position19, position20);
				// Beyond 25 units the enemy idles; within it aproximado decides whether to walk
				// in, start attacking or back off.
				if (num6 <= (double)25)
				{
					aproximado(num6);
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
				recarga -= (double)1 * Time.deltaTime;
				Vector3 b;
				if (!(recarga >= 0.0))
				{
					Vector3 localEulerAngles = modelo.transform.localEulerAngles;
					float y6 = (localEulerAngles.y = 0);
					Vector3 vector5 = modelo.transform.localEulerAngles = localEulerAngles;
					ataque();
				}
				else if (!(recarga >= 2.0))
				{
					float x7 = target.position.x;
					float y7 = this.transform.position.y;
					Vector3 position21 = target.position;
					b = new Vector3(x7, y7, position21.z);
					transform.LookAt(b);

					Vector3 position22 = target.position;
					Vector3 position23 = this.transform.position;
					double num7 = Vector3.Distance(position22, position23);
					// Closer than 1 unit: translating along local -z at 3 units/s moves away from
					// the target just faced, with the model flipped 180 so it faces its motion.
					if (!(num7 >= 1.0))
					{
						animaciones.estados = "Run";
						Vector3 localEulerAngles2 = modelo.transform.localEulerAngles;
						float y8 = (localEulerAngles2.y = 180);
						Vector3 vector11 = modelo.transform.localEulerAngles = localEulerAngles2;
						transform.Translate(new Vector3((float)0, (float)0, (float)(-3)) * Time.deltaTime);
					}
					else
					{
						animaciones.estados = "Standbye";
						Vector3 localEulerAngles3 = modelo.transform.localEulerAngles;
						float y9 = (localEulerAngles3.y = 0);
						Vector3 vector12 = modelo.transform.localEulerAngles = localEulerAngles3;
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
		float x8 = target.position.x;
		float y10 = this.transform.position.y;
		Vector3 position24 = target.position;
		// The look point keeps the enemy's own height, so LookAt turns it only about the vertical
		// axis.
		Vector3 posicionMirada = new Vector3(x8, y10, position24.z);
		if (!(dist <= (double)12))
		{
			Vector3 localEulerAngles4 = modelo.transform.localEulerAngles;
			float y11 = (localEulerAngles4.y = 0);
			Vector3 vector13 = modelo.transform.localEulerAngles = localEulerAngles4;
			transform.LookAt(posicionMirada);
			animaciones.estados = "Run";
			transform.position = Vector3.MoveTowards(transform.position, posicionMirada, (float)(smooth * (double)Time.deltaTime));
		}
		else if (!(dist <= (double)1))
		{
			tiemporRegreso = 0.0;
			// From the next Update on, the atacando branch runs instead of this method.
			atacando = true;
		}
		else if (huye)
		{
			animaciones.estados = "Run";
			if (!(dist <= (double)1))
			{
				Vector3 localEulerAngles5 = modelo.transform.localEulerAngles;
				float y12 = (localEulerAngles5.y = 180);
				Vector3 vector14 = modelo.transform.localEulerAngles = localEulerAngles5;
				transform.Translate(new Vector3((float)0, (float)0, (float)(-3)) * Time.deltaTime);
			}
			else
			{
				transform.LookAt(posicionMirada);
				Vector3 localEulerAngles6 = modelo.transform.localEulerAngles;
				float y13 = (localEulerAngles6.y = 180);
				Vector3 vector15 = modelo.transform.localEulerAngles = localEulerAngles6;
				transform.Translate(new Vector3((float)0, (float)0, (float)(-3)) * Time.deltaTime);
			}
		}
		else
		{
			transform.LookAt(posicionMirada);
			animaciones.estados = "Atack1";
			Vector3 localEulerAngles7 = modelo.transform.localEulerAngles;
			float y14 = (localEulerAngles7.y = 0);
			Vector3 vector16 = modelo.transform.localEulerAngles = localEulerAngles7;
			Vector3 position27 = this.transform.position;
			transform.position = Vector3.MoveTowards(transform.position, position27, (float)(smooth * (double)Time.deltaTime));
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
			tiemporRegreso = (float)0;
			lanzandoAtaque = false;
			atacando = false;
		}
		else
		{
			float x9 = target.position.x;
			float y15 = this.transform.position.y;
			Vector3 position28 = target.position;
			Vector3 vector17 = new Vector3(x9, y15, position28.z);
			tiemporRegreso += (float)1 * Time.deltaTime;
			transform.LookAt(vector17);
			animaciones.estados = "Atack1";
			Vector3 localEulerAngles8 = modelo.transform.localEulerAngles;
			float y16 = (localEulerAngles8.y = 0);
			Vector3 vector18 = modelo.transform.localEulerAngles = localEulerAngles8;
			Vector3 position29 = this.transform.position;
			transform.position = Vector3.MoveTowards(transform.position, position29, (float)(smooth * (double)Time.deltaTime));
			// lanzandoAtaque limits each swing to one projectile even though later frames still
			// pass the time test.
			if (!lanzandoAtaque && !(tiemporRegreso <= 0.6f))
			{
				GameObject gameObject = Instantiate(poder1, posicionPoder.position, posicionPoder.rotation) as GameObject;
				Vector3 vector19 = new Vector3((float)0, (float)3, (float)15);
				Rigidbody component = gameObject.GetComponent(typeof(Rigidbody)) as Rigidbody;
				Vector3 force = vector19;
				Rigidbody rigidbody = component;
				// VelocityChange ignores mass, and the (0, 3, 15) is in the projectile's own axes,
				// so it leaves at 15 units/s along posicionPoder's forward and 3 up.
				rigidbody.AddRelativeForce(force, ForceMode.VelocityChange);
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
