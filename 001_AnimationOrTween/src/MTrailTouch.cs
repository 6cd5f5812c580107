/*
 * Touch/mouse trail. Start instantiates the trail prefab under the "MHoukiBoshiTouch" object with
 * both emitters off. Each frame, a press or hold moves that parent to the pointer with emission
 * on, and release stops emission.
 */
using UnityEngine;

public class MTrailTouch : MonoBehaviour {

    public GameObject TrailTouch_Game;
    public GameObject Particle_Game;

    public ParticleEmitter Particle_Emitter;
    public ParticleEmitter Particle2_Emitter;
    public Camera Trail_Cam;

    void Start () {

        // The emitters are looked up on the children "ball 11" and "ball 14" of the new instance,
        // so the prefab must contain both.
        Particle_Game = (GameObject)Instantiate(TrailTouch_Game);
        Particle_Emitter = Particle_Game.transform.FindChild("ball 11").GetComponent <ParticleEmitter>();
        Particle2_Emitter = Particle_Game.transform.FindChild("ball 14").GetComponent<ParticleEmitter>();

        Particle_Game.transform.parent = GameObject.Find("MHoukiBoshiTouch").transform;
        Vector3 Offset = Particle_Game.transform.localPosition;

        // Local x and y are zeroed but z is kept, so the trail sits on its parent's position at
        // the prefab's own depth.
        Offset.x = 0.0f;
        Offset.y = 0.0f;
        Particle_Game.transform.localPosition = Offset;

        Particle_Emitter.emit = false;
        Particle2_Emitter.emit = false;
    }

    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Particle_Emitter.emit = true;
            Particle2_Emitter.emit = true;

            // The parent is moved, not the particle object. This keeps the trail at the zeroed
            // local offset beneath the pointer.
            Particle_Game.transform.parent.position = Trail_Cam.ScreenToWorldPoint(Input.mousePosition);
        }
        else if (Input.GetMouseButton(0))
        {
            Particle_Game.transform.parent.position = Trail_Cam.ScreenToWorldPoint(Input.mousePosition);
            
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Emission is switched off on release only if it was on.
            if (Particle_Emitter.emit)
            {
                Particle_Emitter.emit = false;
            }


            if (Particle2_Emitter.emit)
            {
                Particle2_Emitter.emit = false;
            }
        }
		
	}

    public Vector3 ConvertToCartesianCoordinate()
    {
        Vector3 _tempVec = Vector3.zero;

        // Screen.width * (800 / Screen.width) is 800 for any width, so x always has 400
        // subtracted. A pointer at (400, 240) maps to (0, 0), and one at (800, 480) maps to (400,
        // 240).
        _tempVec.x = Input.mousePosition.x - (Screen.width * (800.0f / Screen.width)) / 2.0f;
        // Likewise, the height term reduces to 480, so y always has 240 subtracted.
        _tempVec.y = Input.mousePosition.y - (Screen.height * (480.0f / Screen.height)) / 2.0f;
        _tempVec.z = 0.0f;

        return _tempVec;
    }
}
