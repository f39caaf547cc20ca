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
		double width = Screen.width * 100 / 800;
    		double tWidth = tw * width / 100;
		double height = Screen.height * 100 / 480;
   		double tHeight = th * height / 100;
   		double phWidth = tx * 100 / 800;
   		double pwWidth = Screen.width * phWidth / 100;
   		double phHeight = ty * 100 / 480;
   		double pwHeight = Screen.height * phHeight / 100;
   		return new Rect((float)pwWidth, (float)pwHeight, (float)tWidth, (float)tHeight);
	}
	/// <summary>
	/// Maps a y value from the 480-high layout, so a y1 of -683.49 on a screen 960 high gives about
	/// -1366.98.
	/// </summary>
	public double positionVertical (float y1) {
    		double ph = y1 * 100 / 480;
    		double pw = Screen.height * ph / 100;
    		
   		return pw;
    	}
    	public double positionHorizontal (float x1) {
    		double ph = x1 * 100 / 800;
    		double pw = Screen.width * ph / 100;
    		
   		return pw;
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
						double d;
						Color c;
						c = this.guiTexture.color;
						c.a = (float)(d = this.guiTexture.color.a + velocidadPrendido * Time.deltaTime);
						this.guiTexture.color = c;
					}
				}else {
					double d;
					Color c;
					c = this.guiTexture.color;
					c.a = (float)(d = this.guiTexture.color.a + velocidadPrendido * Time.deltaTime);
					this.guiTexture.color = c;
				}
			}
		}
		if (VerticalMovimeinto) {
			if (!(this.guiTexture.pixelInset.y <= limiteMoviendoVertical)) {
				double d;
				Rect r;
				r = this.guiTexture.pixelInset;
				r.y = (float)(d = this.guiTexture.pixelInset.y - velocidadmoviendoVertical * Time.deltaTime);
				this.guiTexture.pixelInset = r;
			}
		}
		if (HorizontalMovimeinto) {
			if (!(this.guiTexture.pixelInset.x <= limiteMoviendoHorizontal)) {
				double d;
				Rect r;
				r = this.guiTexture.pixelInset;
				// Horizontal sliding uses velocidadmoviendoVertical as its speed.
				r.x = (float)(d = this.guiTexture.pixelInset.x - velocidadmoviendoVertical * Time.deltaTime);
				this.guiTexture.pixelInset = r;
			}
		}
		if (cargarOtro == true) {
			if (!(tiempoACargarOtroTemp >= tiempoACargarOtro)) {
				tiempoACargarOtroTemp += 1 * Time.deltaTime;
			}else if (apagarinstantaneo == false) {
				double d;
				Color c;
				c = this.guiTexture.color;
				c.a = (float)(d = this.guiTexture.color.a - velocidadApagado * Time.deltaTime);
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
