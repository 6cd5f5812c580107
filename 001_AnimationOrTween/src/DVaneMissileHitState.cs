/*
 * Hit state for the vane shot. Entry hides the parent object and then calls the controller's
 * ShotEnd. It deals no damage itself, because the move state applies the hits along the way.
 */
using UnityEngine;

public class DVaneMissileHitState : DState
{
    DVaneMissileStateControl cController;

    public DVaneMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DVaneMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DVaneMissileStateControl>();
        }

        // Missile Delete
        transform.parent.gameObject.SetActive(false);

        cController.ShotEnd();
    }

    public override void Execute(float dt)
    {
        
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DVaneMissileHitState";
    }
}
