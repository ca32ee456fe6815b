/*
 * Drives a dog enemy with a CharacterController: on the ground it chases the player when angry,
 * attacks within 6 units and plays a hit reaction, and gravity applies every physics step. OnGUI
 * plots it on a minimap near the top-left corner while it is alive. Health acts as a state value:
 * above 0 is alive, 0 starts death, and -1 runs the one-time kill bookkeeping in the same step. At
 * -2 it is done, while Dissappear sinks and destroys the body.
 */
using Boo.Lang;
using UnityEngine;

[System.Serializable]
public class dog : MonoBehaviour
{
    public dog() 
    {
    	jumpSpeed=8f;
		gravity=20f;
		health=100;
		moveDirection=Vector3.zero;
    }
    public void Awake() 
    {
        gp = GameObject.FindWithTag("Player");

        if(Random.value <= 0.5f)
            moveAnim = "run";
        else
            moveAnim = "run";

        animation.CrossFade("idle");

        controller = ((CharacterController)GetComponent(typeof(CharacterController)));
        go = true;
    }


    public void OnGUI()
    {
        if(health>0)
        {
            float size = Screen.width * 1.5f /100;

            // The world X/Z offset from the player is scaled so 100 units span 0.2 screen widths
            // around a radar centre at (0.1W, 0.1W); the 0.07W radius therefore shows dogs closer
            // than 35 units.
            Vector2 pos = new Vector2();
            pos.x = transform.position.x - gp.transform.position.x;
            pos.x = pos.x / 100 * Screen.width * 0.2f;
            pos.y = transform.position.z - gp.transform.position.z;
            pos.y = pos.y / 100 * Screen.width * 0.2f;

            GUI.depth = 0;
            // The check adds pos.y but the rectangle subtracts it, mirroring world Z into GUI y,
            // which grows downward; the distance is the same either way.
            if(insideRadar(new Vector2(Screen.width*0.1f,Screen.width*0.1f),new Vector2(Screen.width*0.1f + pos.x,Screen.width*0.1f + pos.y),Screen.width*0.07f))
                GUI.DrawTexture(new Rect(Screen.width * 0.1f + pos.x, Screen.width*0.1f - pos.y, size, size),radarPoint,ScaleMode.StretchToFill,true,10.0f);
        }
    }

    public bool insideRadar(Vector2 Center, Vector2 pos, float radius)
    {
        var dist = Vector2.Distance(Center,pos);

        // Only points strictly closer than the radius count as inside; a point exactly on the edge
        // is excluded.
        return dist>=(radius)?false:true;
    }

    public void FixedUpdate()
    {
        // Direction is recomputed only on the ground; in the air the last horizontal velocity is
        // kept and gravity keeps adding up.
        if(controller.isGrounded && health>0)
        {
            moveDirection = Vector3.zero;
            float dist = Vector3.Distance(gp.transform.position, transform.position);
            if(angry==true)
            {
                moveDirection=new Vector3(0, 0, 1);
                transform.LookAt(gp.transform.position);
                Vector3 angles = transform.eulerAngles;
                angles.x = 0;
                transform.eulerAngles = angles;

                animation.CrossFade(moveAnim);
            }
            
            // Runs after the chase block, so within 6 units the dog stops and attacks even when
            // angry; the hit block below overrides both movement and animation.
            if(dist<=6)
            {
                moveDirection=new Vector3(0, 0, 0);
                transform.LookAt(gp.transform.position);
                Vector3 angles = transform.eulerAngles;
                angles.x = 0;
                transform.eulerAngles = angles;

                animation.CrossFade("attack2");
                // Each time the attack clip passes 0.6 seconds it is rewound and AttackHit applies
                // damage, so damage lands once per 0.6 seconds of clip time.
                if(animation["attack2"].time>=0.6f)
                {
                    animation["attack2"].time = 0;
                    AttackHit();
                }
            }            

            if(hit==true)
            {
                animation.CrossFade("hit");
                moveDirection = Vector3.zero;
                // hit clears itself after 0.6 seconds of the hit clip, and the dog returns to
                // idle.
                if(animation["hit"].time>=0.6f)
                {
                    hit=false;
                    animation.CrossFade("idle");
                    animation["hit"].time = 0;
                }
            }

            speed = class_handler.dogSpeed;
            // The local forward (0,0,1) is turned into world space before scaling by the shared
            // dogSpeed.
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= speed;
        }

        Vector3 rotation = transform.eulerAngles;
        rotation.z = 0;
        transform.eulerAngles = rotation;

        // For example, gravity 20 and a 0.02-second step take 0.4 off the vertical speed per step.
        moveDirection.y -= gravity * Time.deltaTime;
        if(health>0 && animation.enabled==true)
        controller.Move(moveDirection * Time.deltaTime);

        // Health must land exactly on 0 to start death; setting it to -1 lets the next block run
        // in this same step.
        if(health==0)
        {
            animation.CrossFade("death");
            health=-1;

            audio.Stop();
        }

        if(health==-1)
        {
            if(animation.IsPlaying("death")==false)
                animation.Stop();

            ((CharacterController)GetComponent(typeof(CharacterController))).enabled=false;
            StartCoroutine(Dissappear());

            ((CharacterController)GetComponent(typeof(CharacterController))).enabled=false;
            // Each threshold the roll exceeds starts its own message, so a roll of 0.5 shows the
            // first three.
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

            PlayerPrefs.SetFloat("zombieCount",PlayerPrefs.GetFloat("zombieCount")+1);
            GameObject.FindWithTag("zombieCount").guiText.text = PlayerPrefs.GetFloat("zombieCount") + string.Empty;
            class_handler.waveCount++;
            class_handler.zombieKilled+=1;
            class_handler.saveKilled();
            class_handler.saveCount(Application.loadedLevelName,PlayerPrefs.GetFloat("zombieCount"));
            class_handler.SetPoint(10);

            // Moving to -2 keeps the bookkeeping and Dissappear from starting more than once.
            health = -2;
            gp.audio.Play();
            font.AnimFont();
        }
    }

    public System.Collections.IEnumerator Dissappear()
    {
        yield return new WaitForSeconds(3);
        // Sinks 0.01 units per frame after a 3-second pause; from y = 0 it takes about 100 frames
        // to pass -1, and then the object is destroyed.
        while(transform.position.y>-1)
        {
            Vector3 pos = transform.position;
            pos.y = pos.y - 0.01f;
            transform.position = pos;
            yield return new WaitForEndOfFrame();
        }
        Destroy(this.gameObject);
    }
    public void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Pushes any rigidbody it touches, except ones tagged stage, with a fixed force of (5,5,5)
        // applied at the dog's position.
        if (hit.gameObject.tag!="stage" && hit.gameObject.rigidbody)
            hit.gameObject.rigidbody.AddForceAtPosition(new Vector3(5f,5f,5f),transform.position); 
    }

    public void AttackHit()
    {
        if(gp)
        {
            // Each attack does 5 damage, skipped while the player's blink flag is set, but the
            // flash and hurt sound still play; the player's health is then copied to
            // class_handler.health.
            if(((player)gp.GetComponent(typeof(player))).blink==false)
                ((player)gp.GetComponent(typeof(player))).health = ((player)gp.GetComponent(typeof(player))).health - 5;

            ((flash)((player)gp.GetComponent(typeof(player))).transform.Find("Camera/Cut").GetComponent(typeof(flash))).OnFlash();
            if(!gp.transform.gameObject.transform.Find("SoundHurt").audio.isPlaying)
                gp.transform.gameObject.transform.Find("SoundHurt").audio.Play();

            class_handler.health = ((player)gp.GetComponent(typeof(player))).health;
        }
    }
    public float jumpSpeed;
	public float gravity;
	public float health;
	/// <summary>
	/// When true the dog walks toward the player; nothing in this class sets it.
	/// </summary>
	public bool angry;
	public float weapon;
    /// <summary>
    /// Triggers the hit reaction; FixedUpdate clears it once the clip has run.
    /// </summary>
    public bool hit;
    public bool go;

   
    public Texture radarPoint;
    private Vector3 moveDirection;
    private GameObject gp;
    private CharacterController controller;
    private float scan;
    private float speed;
    private Texture texTagInfected;
    private string moveAnim;
    public bool headshot;
    public bool forceKill;
    public bool blink;
}
