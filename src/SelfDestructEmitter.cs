/*
 * Stops emission on every listed particle emitter after timeToDie seconds, then destroys this game
 * object two seconds later, so particles already emitted have time to fade.
 */
using UnityEngine;

public class SelfDestructEmitter : MonoBehaviour
{
    public ParticleEmitter[] emitter = new ParticleEmitter[1];
    public float timeToDie = 3;

    void Start()
    {
        Invoke("shutdown", timeToDie);
        Invoke("die", timeToDie+2);
    }

    void shutdown() {
        if (emitter.Length > 0) {
            for (int i = 0; i < emitter.Length; i++) {
                emitter[i].emit = false;
            } 
        }
    }
    void die()
    {
        Destroy(this.gameObject);
    }
}
