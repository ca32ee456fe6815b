/*
 * Drives one zombie for its whole life. Awake finds the player and the object tagged
 * GameController, and adds the zombie to that level's zombieNum. Each FixedUpdate then makes it
 * chase, attack, react to hits and move under gravity. When its health first reaches zero, it
 * records the kill once. Every zombie shares the level's game component through zombieNum and
 * zombieDie, and each kill also raises class_handler's static tallies and the saved zombieCount
 * value. Awake must run before FixedUpdate, because gp, myGame and controller are all set there.
 */
using UnityEngine;

[System.Serializable]
public class zombie : MonoBehaviour
{
    public void Awake()
    {
        gp = GameObject.FindWithTag("Player");
        myGame = ((game)GameObject.FindWithTag("GameController").GetComponent(typeof(game)));
        // Every zombie counts itself into the level's total, which must reach 0 to finish.
        myGame.zombieNum += 1;

        animation.CrossFade("idle");

        controller = ((CharacterController)GetComponent(typeof(CharacterController)));
    }

    public void FixedUpdate()
    {
        // Infect markers count themselves in on waking; once all are released the zombie is
        // saved: it leaves the total without a death and stops attacking.
        if(infect>0)
            infected = true;
        if(infected && infect==0 && !saved && health>0)
        {
            saved = true;
            myGame.zombieNum -= 1;
        }

        if(controller.isGrounded && health>0)
        {
            float dist = Vector3.Distance(gp.transform.position, transform.position);
            moveDirection = Vector3.zero;
            // The zombie chases only when it is neither saved nor blind. It must also be angry (at
            // any distance) or within setZombieScan units of the player.
            if(!saved && !blind && (angry || dist<=myGame.setZombieScan))
            {
                moveDirection=new Vector3(0, 0, 1);
                FacePlayer();
                animation.CrossFade("run");
            }
            else
                animation.CrossFade("idle");

            // Inside 6 units the attack overrides the chase.
            if(!saved && dist<=6)
            {
                moveDirection=new Vector3(0, 0, 0);
                FacePlayer();

                animation.CrossFade("attack2");
                // Each time the clip's time passes 0.6 it is rewound and one hit lands. A player
                // in range is therefore hit about once per 0.6 of animation time.
                if(animation["attack2"].time>=0.6f)
                {
                    animation["attack2"].time = 0;
                    AttackHit();
                }
            }

            // The hit reaction comes after the attack, so its CrossFade wins and movement stays
            // zero. After 0.6 of hit-clip time it returns to idle.
            if(hit==true)
            {
                animation.CrossFade("hit");
                moveDirection = Vector3.zero;
                if(animation["hit"].time>=0.6f)
                {
                    hit=false;
                    animation.CrossFade("idle");
                    animation["hit"].time = 0;
                }
            }

            // Each wave sets zombieSpeed; where no wave has set it, the level's own speed is used.
            speed = class_handler.zombieSpeed>0 ? class_handler.zombieSpeed : myGame.setZombieSpeed;
            // The local forward move is turned into world space and then scaled. With a speed of
            // 5, the zombie covers 5 units per second along its facing.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
        }

        // Clearing the roll every step keeps the body upright, whatever the rotation was left at.
        Vector3 rotation = transform.eulerAngles;
        rotation.z = 0;
        transform.eulerAngles = rotation;

        // Gravity is subtracted every step. moveDirection is rebuilt only while grounded, so in
        // the air the fall keeps speeding up by 20 units per second each second. On the ground,
        // the small downward push keeps the controller touching the floor.
        moveDirection.y -= gravity * Time.deltaTime;
        if(health>0 && animation.enabled)
            controller.Move(moveDirection * Time.deltaTime);

        // The kill is recorded once; health is then kept below 0 so the infect markers stop
        // taking hits.
        if(health<=0 && !dead)
        {
            dead = true;
            health = -1;
            animation.CrossFade("death");
            controller.enabled=false;
            StartCoroutine(Dissappear());

            // Every threshold the roll exceeds starts its own message, so higher rolls queue
            // several. A roll of 0.5 starts the first three, and a roll of exactly 0 starts none.
            float chance = Random.value;
            if(!headshot)
            {
                if(chance > 0)
                    StartCoroutine(((info)GameObject.FindWithTag("info").GetComponent(typeof(info))).show("I can survive..."));
                if(chance > 0.2f)
                    StartCoroutine(((info)GameObject.FindWithTag("info").GetComponent(typeof(info))).show("Oh yeah!!"));
                if(chance > 0.4f)
                    StartCoroutine(((info)GameObject.FindWithTag("info").GetComponent(typeof(info))).show("I'm not afraid!"));
                if(chance > 0.6f)
                    StartCoroutine(((info)GameObject.FindWithTag("info").GetComponent(typeof(info))).show("Eat this bullet"));
                if(chance > 0.8f)
                    StartCoroutine(((info)GameObject.FindWithTag("info").GetComponent(typeof(info))).show("Die! Die! Die!"));
            }
            else
            {
                StartCoroutine(((info)GameObject.FindWithTag("info").GetComponent(typeof(info))).show("Head Shot!!"));
                class_handler.headShot += 1;
            }

            // The running total lives in saved values: it is read back, shown in the object tagged
            // zombieCount, and passed with the level name to saveCount.
            PlayerPrefs.SetFloat("zombieCount",PlayerPrefs.GetFloat("zombieCount")+1);
            GameObject.FindWithTag("zombieCount").guiText.text = PlayerPrefs.GetFloat("zombieCount") + string.Empty;
            class_handler.waveCount++;
            class_handler.zombieKilled+=1;
            class_handler.saveKilled();
            class_handler.saveCount(Application.loadedLevelName,PlayerPrefs.GetFloat("zombieCount"));
            class_handler.SetPoint(10);

            myGame.zombieDie += 1;
            // A saved zombie has already left the total.
            if(!saved)
                myGame.zombieNum -= 1;
            font.AnimFont();
        }
    }

    /// <summary>
    /// Pitch is cleared after LookAt, so a player above or below only turns the zombie about its
    /// vertical axis.
    /// </summary>
    private void FacePlayer()
    {
        transform.LookAt(gp.transform.position);
        Vector3 angles = transform.eulerAngles;
        angles.x = 0;
        transform.eulerAngles = angles;
    }

    /// <summary>
    /// After 3 s the body sinks 0.01 units per frame until its y is no longer above -1, then the
    /// object is destroyed. Starting from y 0, that takes 100 frames.
    /// </summary>
    private System.Collections.IEnumerator Dissappear()
    {
        yield return new WaitForSeconds(3);
        while(transform.position.y>-1)
        {
            Vector3 pos = transform.position;
            pos.y = pos.y - 0.01f;
            transform.position = pos;
            yield return new WaitForEndOfFrame();
        }
        Destroy(this.gameObject);
    }

    private void AttackHit()
    {
        player p = (player)gp.GetComponent(typeof(player));
        // setZombieStrength is negative, so adding it takes health away; a blinking player takes
        // none, but the flash and sound still play.
        if(p.blink==false)
            p.health = p.health + myGame.setZombieStrength;

        ((flash)p.transform.Find("Camera/Cut").GetComponent(typeof(flash))).OnFlash();
        if(!gp.transform.Find("SoundHurt").audio.isPlaying)
            gp.transform.Find("SoundHurt").audio.Play();

        // The player's health is copied to class_handler.health after every swing, even when a
        // blink left it unchanged.
        class_handler.health = p.health;
    }

    public float health = 100;
    public bool angry;
    public bool hit;
    public bool headshot;
    public bool blind;
    public int infect;

    private float gravity = 20f;
    private Vector3 moveDirection = Vector3.zero;
    private GameObject gp;
    private game myGame;
    private CharacterController controller;
    private float speed;
    /// <summary>
    /// Set once and never cleared. Saving therefore needs infect to have been above 0 before it
    /// drops back to 0.
    /// </summary>
    private bool infected;
    /// <summary>
    /// Set at most once, so a saved zombie leaves zombieNum only once, even if it is later killed.
    /// </summary>
    private bool saved;
    private bool dead;
}
