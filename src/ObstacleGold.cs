/*
 * An obstacle whose animators follow the movement state: pausing sets their speed to 0, and
 * resuming sets it back to the value passed in.
 */
using UnityEngine;

public class ObstacleGold : Obstacle
{
    public Animator[] ObstacleAnimator;

    // Use this for initialization
    void Start()
    {
        base.Start();
        // base.Start has already called this virtual override once; this second call sets the same
        // speed again.
        ObstacleMoveAction(1);
    }


    public override void ObstacleMoveAction(float speed)
    {
        ObstacleMoving = speed;
        for (int x = 0; x < ObstacleAnimator.Length; x++)
        {
            ObstacleAnimator[x].speed = ObstacleMoving;
        }
    }
    public override float GetAnimatorLoopTime()
    {
        // Needs at least one animator. It returns the length of the state currently playing on
        // layer 0 of the first animator.
        return ObstacleAnimator[0].GetCurrentAnimatorStateInfo(0).length;
    }
}
