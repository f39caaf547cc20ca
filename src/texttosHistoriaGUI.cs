/*
 * Runs the same cycle of delay, fade-in, hold, fade-out and advance over an array of textures on
 * the attached GUITexture. It plays the matching AudioSource for each entry and can load the level
 * mundo when the index reaches the last texture. Start first hides the texture, then uses
 * screenRect to rescale its pixel inset from an 800×480 layout to the real screen.
 */
using UnityEngine;

[System.Serializable]
public class texttosHistoriaGUI : MonoBehaviour {
	public double retrazo = 2f;
	public double intervalo = 1f;
	public double predidoTime = 0.1f;
	public double apagadoTime = 0.2f;
	public Texture2D[] textos;
	public Color colorPrendido;
	public Color colorApagado;
	
	public bool musicaActiva;
	public AudioSource[] musicas;
	
	private double esperandoTemp = 0f;
	private int dialogoActual = 0;
	public string estado = "prendiendo";
	
	private bool prendidoMusica = true;
	
	public bool cargarMundo;
	public string mundo = "menu";
	public void Start () {
		Color c = this.guiTexture.color;
		c.a = 0;
		this.guiTexture.color = c;
		this.guiTexture.pixelInset = screenRect(this.guiTexture.pixelInset.x, this.guiTexture.pixelInset.y, this.guiTexture.pixelInset.width, this.guiTexture.pixelInset.height);
	}
	/// <summary>
	/// Scales width and x by Screen.width/800, and height and y by Screen.height/480. The first
	/// factor uses integer arithmetic: on a screen 1600 wide it is 200, so a tw of 400 becomes 800,
	/// while on a screen 1366 wide it truncates to 170.
	/// </summary>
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
	public void Update () {
		if (retrazo <= 0) {
			if (textos.Length > dialogoActual) {
				if (estado == "prendiendo") {
					if (musicaActiva) {
						if (musicas[dialogoActual] != null) {
							if (prendidoMusica == true) {
								musicas[dialogoActual].Play();
								prendidoMusica = false;
							}
						}
					}
					this.guiTexture.texture = textos[dialogoActual];
					// Fade-in ends once alpha passes 0.8, and the hold timer is reset so the hold
					// counts from zero.
					if (!(this.guiTexture.color.a > 0.8f)) {
						Color c;
						c = this.guiTexture.color;
						c.a = (float)(this.guiTexture.color.a + predidoTime * Time.deltaTime);
						this.guiTexture.color = c;
					}else {
						esperandoTemp = 0;
						estado = "esperando";
					}
				}else if (estado == "esperando") {
					esperandoTemp += 1 * Time.deltaTime;
					
					if (esperandoTemp >= intervalo) {
						estado = "apagando";
					}
				}else if (estado == "apagando") {
					// Fade-out goes on until alpha drops below 0; at an apagadoTime of 0.2,
					// starting from about 0.8, this takes roughly 4 seconds.
					if (!(this.guiTexture.color.a < 0)) {
						Color c;
						c = this.guiTexture.color;
						c.a = (float)(this.guiTexture.color.a - apagadoTime * Time.deltaTime);
						this.guiTexture.color = c;
					}else {
						esperandoTemp = 0;
						estado = "cambiando";
					}
				}else if (estado == "cambiando") {
					dialogoActual++;
					prendidoMusica = true;
					
					if (cargarMundo == true) {
						if (textos.Length == dialogoActual + 1) {
							Application.LoadLevel(mundo);
						}
					}
					estado = "prendiendo";
				}
			}
		}else retrazo -= 1 * Time.deltaTime;
	}
}
