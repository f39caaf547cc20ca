/*
 * Animates one GUITexture: it can fade the texture in to a target alpha, slide it left or down to
 * a limit, and after a timer fade it out or remove it at once, spawning cargaOtro in its place so
 * elements can chain. All pixel values are written for an 800×480 layout, and Start converts the
 * inset and both slide limits to the current screen before Update uses them. Each effect is
 * switched by its own bool and can run in the same frame as the others.
 */
using UnityEngine;

[System.Serializable]
public class transicionesGUITextures : MonoBehaviour {
	public Color colorPrendido;
	public Color colorApagado;
	
	public double velocidadPrendido = 0.2f;
	public double transparenciaPrendido = 0.3f;
	public double velocidadApagado = 0.4f;
	
	public double velocidadmoviendoVertical = 0.2f;
	public double limiteMoviendoVertical = -683.49f;
	public double limiteMoviendoHorizontal = -683.49f;
	
	public double tiempoACargarOtro = 10f;
	public double tiempoRetrazoPrendido = 10f;
	
	public bool prendidoApagado;
	public bool retrazoPrendido;
	public bool HorizontalMovimeinto;
	public bool VerticalMovimeinto;
	public bool cargarOtro;
	public bool apagarinstantaneo;
	
	public GameObject cargaOtro;
	
	private double tiempoACargarOtroTemp;
	private double tiempoRetrazoPrendidoTemp;
	
	
	
	public void Start () {
		// With prendidoApagado set, the texture starts from colorApagado so Update can raise its
		// alpha; otherwise it starts at colorPrendido and no fade-in runs.
		if (prendidoApagado) {
			this.guiTexture.color = colorApagado;
		}else this.guiTexture.color = colorPrendido;
		
		this.guiTexture.pixelInset = screenRect(this.guiTexture.pixelInset.x, this.guiTexture.pixelInset.y, this.guiTexture.pixelInset.width, this.guiTexture.pixelInset.height);
		// The limits are converted only once, here; Update compares them with the already scaled
		// inset, so both must be in screen pixels.
		limiteMoviendoVertical = positionVertical((float)limiteMoviendoVertical);
		limiteMoviendoHorizontal = positionHorizontal((float)limiteMoviendoHorizontal);
	}
	public Rect screenRect (float tx, float ty, float tw, float th) {
		double porcentajeAncho = Screen.width * 100 / 800;
    		double ancho = tw * porcentajeAncho / 100;
		double porcentajeAlto = Screen.height * 100 / 480;
   		double alto = th * porcentajeAlto / 100;
   		double porcentajeX = tx * 100 / 800;
   		double x = Screen.width * porcentajeX / 100;
   		double porcentajeY = ty * 100 / 480;
   		double y = Screen.height * porcentajeY / 100;
   		return new Rect((float)x, (float)y, (float)ancho, (float)alto);
	}
	/// <summary>
	/// Maps a y value from the 480-high layout, so a y1 of -683.49 on a screen 960 high gives about
	/// -1366.98.
	/// </summary>
	public double positionVertical (float y1) {
    		double porcentaje = y1 * 100 / 480;
    		
   		return Screen.height * porcentaje / 100;
    	}
    	public double positionHorizontal (float x1) {
    		double porcentaje = x1 * 100 / 800;
    		
   		return Screen.width * porcentaje / 100;
    	}
	public void Update () {
		if (prendidoApagado) {
			if (!(this.guiTexture.color.a >= transparenciaPrendido)) {
				if (retrazoPrendido) {
					// With retrazoPrendido set, the fade-in first waits tiempoRetrazoPrendido
					// seconds, which is 10 seconds by default.
					if (!(tiempoRetrazoPrendidoTemp >= tiempoRetrazoPrendido)) {
						tiempoRetrazoPrendidoTemp += 1 * Time.deltaTime;
					}else {
						Color c;
						c = this.guiTexture.color;
						c.a = (float)(this.guiTexture.color.a + velocidadPrendido * Time.deltaTime);
						this.guiTexture.color = c;
					}
				}else {
					Color c;
					c = this.guiTexture.color;
					c.a = (float)(this.guiTexture.color.a + velocidadPrendido * Time.deltaTime);
					this.guiTexture.color = c;
				}
			}
		}
		if (VerticalMovimeinto) {
			if (!(this.guiTexture.pixelInset.y <= limiteMoviendoVertical)) {
				Rect r;
				r = this.guiTexture.pixelInset;
				r.y = (float)(this.guiTexture.pixelInset.y - velocidadmoviendoVertical * Time.deltaTime);
				this.guiTexture.pixelInset = r;
			}
		}
		if (HorizontalMovimeinto) {
			if (!(this.guiTexture.pixelInset.x <= limiteMoviendoHorizontal)) {
				Rect r;
				r = this.guiTexture.pixelInset;
				// Horizontal sliding uses velocidadmoviendoVertical as its speed.
				r.x = (float)(this.guiTexture.pixelInset.x - velocidadmoviendoVertical * Time.deltaTime);
				this.guiTexture.pixelInset = r;
			}
		}
		if (cargarOtro == true) {
			if (!(tiempoACargarOtroTemp >= tiempoACargarOtro)) {
				tiempoACargarOtroTemp += 1 * Time.deltaTime;
			}else if (apagarinstantaneo == false) {
				Color c;
				c = this.guiTexture.color;
				c.a = (float)(this.guiTexture.color.a - velocidadApagado * Time.deltaTime);
				this.guiTexture.color = c;
				// Removal waits until alpha drops below 0, which at a velocidadApagado of 0.4
				// takes about 2.5 seconds from full opacity; cargaOtro is spawned at this object's
				// position and rotation only if it is assigned.
				if (this.guiTexture.color.a < 0) {
					if (cargaOtro != null) {
						Instantiate(cargaOtro, this.transform.position, this.transform.rotation);
					}
					Destroy(this.gameObject);
				}
			}else {
				// With apagarinstantaneo set, the swap happens in the first frame after the timer
				// runs out, with no fade.
				if (cargaOtro != null) {
					Instantiate(cargaOtro, this.transform.position, this.transform.rotation);
				}
				Destroy(this.gameObject);
			}
		}
	}
}
