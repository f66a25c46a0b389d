/*
 * Drives a character's Animation from its CharacterController velocity every frame. It turns the
 * model toward horizontal travel and picks jump, land, run or an idle clip for the current facing.
 * The attack clip overrides these while attackanim is set, and attack sets that flag for 0.1 s.
 * ApplyDamage makes the mesh semi-transparent for one second and ignores further calls during that
 * time.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class turtleAnimator : MonoBehaviour
{
    public bool takeDamage;
    public int hor;
    public GameObject charMesh;
    public Animation animationTarget;
    public int facing;
    public CharacterController character;

    private Transform thisTransform;
    private bool jumping;
    private int minUpwardSpeed;

    public bool attackanim;

    public turtleAnimator()
    {
        minUpwardSpeed = 2;
    }

    public virtual void Start()
    {
        thisTransform = transform;
        animationTarget.wrapMode = WrapMode.Loop;
        // Land plays once at double speed on layer 2, so it blends over the looping base clips
        // instead of replacing them.
        animationTarget["land"].wrapMode = WrapMode.Once;
        animationTarget["land"].layer = 2;
        animationTarget["land"].speed = 2;
        animationTarget["jump"].speed = 1;
        animationTarget["jump"].wrapMode = WrapMode.Once;
    }

    public virtual IEnumerator attack()
    {
        attackanim = true;
        yield return new WaitForSeconds(0.1f);
        attackanim = false;
    }

    public virtual void Update()
    {
        // The 0.2 dead zone keeps the last facing when x velocity is small: at 0.1 neither branch
        // runs, and the model stays turned as before.
        if (character.velocity.x > 0.2f)
        {
            transform.eulerAngles = new Vector3(hor, 90, 0);
            facing = 0;
        }

        if (character.velocity.x < -0.2f)
        {
            transform.eulerAngles = new Vector3(hor, 270, 0);
            facing = 1;
        }

        var vel = character.velocity;
        var velocityXZ = vel;
        velocityXZ.y = 0;
        float speed = velocityXZ.magnitude;
        // This is the velocity along the object's own up axis, which is nonzero while it is rising
        // or falling.
        var upwardsSpeed = Vector3.Dot(thisTransform.up, vel);

        // Jump is crossfaded only once per airborne spell, and the jumping flag holds until the
        // controller is grounded, when land plays. For example, velocity (3, 0, 4) on the ground
        // gives a speed of 5 and picks run.
        if (!character.isGrounded && upwardsSpeed != 0f && !jumping)
        {
            //jumping
            jumping = true;
            animationTarget.CrossFade("jump");
        }
        else if (jumping)
        {
            // landing
            if (character.isGrounded)
            {
                animationTarget.CrossFade("land");
                jumping = false;
            }
        }
        else if (speed > 0)
        {
            animationTarget.CrossFade("run");
        }
        else if (facing == 0)
        {
            animationTarget.CrossFade("idle");
        }
        else if (facing == 1)
        {
            animationTarget.CrossFade("idleleft");
        }

        // This is checked after the state choice, so attack wins the crossfade on every frame the
        // flag is set.
        if (attackanim == true)
        {
            animationTarget.CrossFade("attack");
        }
    }

    public virtual IEnumerator ApplyDamage()
    {
        // takeDamage starts false, so nothing happens until it is set true. During the one-second
        // fade it is false, so repeat calls are skipped.
        if (takeDamage)
        {
            Color fadedColor = charMesh.transform.GetComponent<Renderer>().material.color;
            fadedColor.a = 0.3f;
            charMesh.transform.GetComponent<Renderer>().material.color = fadedColor;
            takeDamage = false;
            yield return new WaitForSeconds(1);
            takeDamage = true;
            Color solidColor = charMesh.transform.GetComponent<Renderer>().material.color;
            solidColor.a = 1;
            charMesh.transform.GetComponent<Renderer>().material.color = solidColor;
        }
    }

    public virtual void Main()
    {
    }
}
