/// <summary>
/// Forwards keyboard input to the laser object each frame: holding W sends activarArma and holding
/// S sends detenerArma, so both can be sent in the same frame.
/// </summary>
[System.Serializable]
public class llamarFuncion : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject laser;
        public llamarFuncion() {
                    }
        public virtual void Start() {
                }
        public virtual void Update() {
                        if (UnityEngine.Input.GetKey("w"))
                        laser.gameObject.SendMessage("activarArma");
                    if (UnityEngine.Input.GetKey("s"))
                        laser.gameObject.SendMessage("detenerArma");
                    }
}
