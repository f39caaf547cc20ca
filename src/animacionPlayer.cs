/*
 * Plays one clip on the legacy Animation component, chosen by the string state in estados, which
 * other code sets. Each frame Update looks up the clip for that state, sets its wrap mode and
 * speed, and cross-fades to it. It also stores the clip's name in animacioNActual. Looping states
 * simply repeat this every frame. The death state uses the muriendo flag so that its clip starts
 * only once.
 */
using UnityEngine;

[System.Serializable]
public class animacionPlayer : MonoBehaviour
{
    /// <summary>
    /// State key, matched case-sensitively in Update. A value with no matching case leaves the
    /// Animation component untouched.
    /// </summary>
    public string estados;
    /// <summary>
    /// After Update runs this holds a clip name, even though the constructor sets it to a state
    /// key.
    /// </summary>
    public string animacioNActual;
    public	AnimationClip idleAnimacion;
    public	AnimationClip runAnimacion;
    public	AnimationClip atack1Animacion;
    public	AnimationClip atack2Animacion;
    public	AnimationClip atack3Animacion;
    public	AnimationClip magiaAnimacion;
    public	AnimationClip muerteAnimacion;
    public	AnimationClip saltoAnimacion;
    public	AnimationClip atrapadoAnimacion;
    public	AnimationClip mareado1Animacion;
    public	AnimationClip mareado2Animacion;
    public	AnimationClip danado;
    /// <summary>
    /// Speed multipliers for the clips. The Standbye value is also the base speed for the mareado
    /// and atrapado states.
    /// </summary>
    public double velocidadAnimacionStandbye;
    public double velocidadAnimacionAtaque;
    public double velocidadAnimacionrun;
    public double velocidadAnimacionMagia;
    /// <summary>
    /// Set true once the death clip starts. Only the mareado1, mareado2, Standbye and atrapado
    /// cases reset it, so going from muerte to Run and back to muerte does not play the death clip
    /// again.
    /// </summary>
    private bool muriendo;
    /// <summary>
    /// Defaults only. Serialized Inspector values loaded after construction replace them.
    /// </summary>
    public animacionPlayer()
    {
        estados = "Standbye";
        animacioNActual = "Standbye";
        velocidadAnimacionStandbye = 0.3f;
        velocidadAnimacionAtaque = 0.6f;
        velocidadAnimacionrun = 0.8f;
        velocidadAnimacionMagia = 0.6f;
    }
    public virtual void Start()
    {

    }
    public virtual void Update()
    {
        // Every case sets wrapMode and speed again each frame, so a change to the speed fields
        // takes effect on the next frame.
        switch (estados)
        {
        case "mareado1":
            muriendo = false;
            animacioNActual = mareado1Animacion.name;
            animation[mareado1Animacion.name].wrapMode = WrapMode.Loop;
            // With the default values this gives 0.3 * 1.5 = 0.45.
            animation[mareado1Animacion.name].speed = (float)(velocidadAnimacionStandbye * 1.5f);
            animation.CrossFade(mareado1Animacion.name);
            break;
        case "mareado2":
            muriendo = false;
            animacioNActual = mareado2Animacion.name;
            animation[mareado2Animacion.name].wrapMode = WrapMode.Loop;
            animation[mareado2Animacion.name].speed = (float)(velocidadAnimacionStandbye * 1.5f);
            animation.CrossFade(mareado2Animacion.name);
            break;
        case "Standbye":
            muriendo = false;
            animacioNActual = idleAnimacion.name;
            animation[idleAnimacion.name].wrapMode = WrapMode.Loop;
            animation[idleAnimacion.name].speed = (float)velocidadAnimacionStandbye;
            animation.CrossFade(idleAnimacion.name);
            break;
        case "Run":
            animacioNActual = runAnimacion.name;
            animation[runAnimacion.name].wrapMode = WrapMode.Loop;
            animation[runAnimacion.name].speed = (float)velocidadAnimacionrun;
            animation.CrossFade(runAnimacion.name);
            break;
        // Walk only records the idle clip name and does not call the Animation component, so
        // whatever clip was playing keeps playing.
        case "Walk":
            animacioNActual = idleAnimacion.name;
            break;
        case "Atack1":
            animacioNActual = atack1Animacion.name;
            animation[atack1Animacion.name].wrapMode = WrapMode.Loop;
            animation[atack1Animacion.name].speed = (float)velocidadAnimacionAtaque;
            animation.CrossFade(atack1Animacion.name);
            break;
        case "Atack2":
            animacioNActual = atack2Animacion.name;
            animation[atack2Animacion.name].wrapMode = WrapMode.Loop;
            // This speed is the fixed 0.6 and not velocidadAnimacionAtaque.
            animation[atack2Animacion.name].speed = 0.6f;
            animation.CrossFade(atack2Animacion.name);
            break;
        case "Magia":
            animacioNActual = magiaAnimacion.name;
            animation[magiaAnimacion.name].wrapMode = WrapMode.Loop;
            animation[magiaAnimacion.name].speed = (float)velocidadAnimacionMagia;
            animation.CrossFade(magiaAnimacion.name);
            break;
        case "muerte":
            // The death clip uses Play with WrapMode.Once. Without this flag it would be restarted
            // every frame for as long as estados stays "muerte".
            if (!muriendo)
            {
                animacioNActual = muerteAnimacion.name;
                animation[muerteAnimacion.name].wrapMode = WrapMode.Once;
                animation[muerteAnimacion.name].speed = 0.6f;
                animation.Play(muerteAnimacion.name);
                muriendo = true;
            }
            break;
        // danado, MagiaOnce and Salto play once, but their clip is cross-faded again every frame
        // while the state stays set. Other code has to change estados to move on.
        case "danado":
            animacioNActual = danado.name;
            animation[danado.name].wrapMode = WrapMode.Once;
            animation[danado.name].speed = 0.6f;
            animation.CrossFade(danado.name);
            break;
        case "MagiaOnce":
            animacioNActual = magiaAnimacion.name;
            animation[magiaAnimacion.name].wrapMode = WrapMode.Once;
            animation[magiaAnimacion.name].speed = (float)velocidadAnimacionMagia;
            animation.CrossFade(magiaAnimacion.name);
            break;
        case "Salto":
            animacioNActual = saltoAnimacion.name;
            animation[saltoAnimacion.name].wrapMode = WrapMode.Once;
            // The jump clip uses the magic speed.
            animation[saltoAnimacion.name].speed = (float)velocidadAnimacionMagia;
            animation.CrossFade(saltoAnimacion.name);
            break;
        case "atrapado":
            muriendo = false;
            animacioNActual = atrapadoAnimacion.name;
            animation[atrapadoAnimacion.name].wrapMode = WrapMode.Loop;
            // With the default values this gives 0.3 * 2 = 0.6.
            animation[atrapadoAnimacion.name].speed = (float)(velocidadAnimacionStandbye * 2);
            animation.CrossFade(atrapadoAnimacion.name);
            break;
        }
    }
    public virtual void Main()
    {
    }
}
