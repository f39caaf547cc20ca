/*
 * Shows each string of textos in turn on the attached GUIText once an initial delay of retrazo
 * seconds has passed. A state machine in Update fades the text in, holds it for intervalo seconds,
 * fades it out, then moves to the next index. When musicaActiva is set, the AudioSource at the
 * same index starts once per entry, so musicas needs at least as many slots as textos. With
 * cargarMundo set, the level named mundo loads when the index reaches the last entry.
 */
using UnityEngine;

[System.Serializable]
public class texttosHistoria : MonoBehaviour {
	public double retrazo = 2f;
	public double intervalo = 1f;
	public double predidoTime = 0.1f;
	public double apagadoTime = 0.2f;
	public string[] textos;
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
		Color c = this.guiText.material.color;
		c.a = 0;
		this.guiText.material.color = c;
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
					this.guiText.text = textos[dialogoActual];
					if (!(this.guiText.material.color.a > 0.8f)) {
						Color c;
						c = this.guiText.material.color;
						// At a predidoTime of 0.1 per second, alpha climbs from 0 past 0.8 in
						// about 8 seconds.
						c.a = (float)(this.guiText.material.color.a + predidoTime * Time.deltaTime);
						this.guiText.material.color = c;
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
					if (!(this.guiText.material.color.a < 0)) {
						Color c;
						c = this.guiText.material.color;
						c.a = (float)(this.guiText.material.color.a - apagadoTime * Time.deltaTime);
						this.guiText.material.color = c;
					}else {
						esperandoTemp = 0;
						estado = "cambiando";
					}
				}else if (estado == "cambiando") {
					dialogoActual++;
					prendidoMusica = true;
					
					if (cargarMundo == true) {
						// This check runs right after the increment, so with 3 texts the load
						// fires when the index becomes 2.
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
