/*
 * While the shared static flag efecto is true, moves the object up and then down at velocidad
 * units per second, changing direction each time more than tiempo seconds have built up.
 */
using UnityEngine;

public class efectoRebote : MonoBehaviour
{
	public static bool efecto;
	public double tiempo = 2;
	public double velocidad = 0.5f;
	private int Estados;
	private double tiempoTemp;
	public virtual void Start()
	{

	}

	public virtual void Update()
	{
		if ((efecto))
		{
			tiempoTemp = tiempoTemp + 1 * Time.deltaTime;

			switch (Estados)
			{
				case 0:
				var posicionXY1 = transform.position;
				posicionXY1.y = (float)(posicionXY1.y + velocidad * Time.deltaTime);
				transform.position = posicionXY1;
				// The switch happens on the first frame past tiempo, so each leg lasts a little
				// longer than tiempo seconds.
				if ((!(tiempoTemp <= tiempo)))
				{
					tiempoTemp = 0;
					Estados = 1;
				}
				break;
				case 1:
				var posicionXY2 = transform.position;
				posicionXY2.y = (float)(posicionXY2.y - velocidad * Time.deltaTime);
				transform.position = posicionXY2;
				if ((!(tiempoTemp <= tiempo)))
				{
					tiempoTemp = 0;
					Estados = 0;
				}
				break;
			}
		}
	}
}
