/*
 * Marks a breakable crate with an icon on screen while the player is within 20 units, and runs the
 * break sequence as a coroutine. Start caches the controller, player and camera objects found by
 * tag, along with the icon texture held by the game component. OnGUI reads these on every GUI
 * pass. Break sets hit, which hides the icon, and swaps the crate for a twelve-piece break prefab
 * textured like it. It may also drop money, and after about six seconds it destroys both the crate
 * and the pieces.
 */
using Boo.Lang;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class crate : MonoBehaviour
{
    private GameObject gc;
    private GameObject gp;
    private GameObject gcamera;
    private Texture texTagObject;
    private Transform cPos;
    private Transform pPos;
    public bool hit;
    public void Start() 
    {
        gc = GameObject.FindWithTag("GameController");
        gp = GameObject.FindWithTag("Player");
        gcamera = GameObject.FindWithTag("MainCamera");
        // FindWithTag returns null for a missing tag, so objects tagged GameController, Player and
        // MainCamera must exist before Start runs.
        texTagObject = ((game)(gc.GetComponent(typeof(game)))).texTagObject;

        cPos = transform;
        pPos = gp.transform;
    }



    public void OnGUI() 
    {
        float dist = Vector3.Distance(pPos.position,cPos.position);
        if(dist<20)
        {
            Vector3 pos = gcamera.camera.WorldToScreenPoint(cPos.position);
            // WorldToScreenPoint counts y up from the bottom edge while GUI rectangles count it
            // down from the top, so y is mirrored; z is depth in front of the camera, and a
            // negative z means the crate is behind it.
            pos.y = Screen.height - pos.y;
            if(pos.z>0 && hit==false)
            {
                // Integer arithmetic: a screen 1280 pixels wide gives 5120/100 = 51 pixels, and
                // the rectangle is centred on the crate by offsetting half that size.
                int size = Screen.width * 4 /100;
                GUI.DrawTexture(new Rect(pos.x - size/2, pos.y - size/2, size,size),texTagObject,ScaleMode.StretchToFill,true,10.0f);
            }
        }
    }



    public IEnumerator Break()
    {
        hit = true;
        // The pieces copy the crate's current texture so the debris matches the crate's look; the
        // prefab must contain children Box01 to Box12.
        var instance = (GameObject)Instantiate(Resources.Load("CrateBreak"),transform.position,transform.rotation);
        instance.transform.Find("Box01").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box02").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box03").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box04").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box05").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box06").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box07").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box08").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box09").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box10").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box11").renderer.material.mainTexture = renderer.material.mainTexture;
        instance.transform.Find("Box12").renderer.material.mainTexture = renderer.material.mainTexture;
        Vector3 instancePos = instance.transform.position;
        // The debris sits one unit below the crate's origin, and the crate's renderer is hidden
        // while its collider stays on for another second.
        instancePos.y = instancePos.y - 1;
        instance.transform.position = instancePos;
        renderer.enabled=false;

        // Reseeds from the whole seconds since startup, so crates broken within the same second
        // draw the same sequence of values.
        Random.seed = (int)Time.realtimeSinceStartup;
        // Drop chance is (50 + 50·treasure/100)/100: treasure 0 gives 0.5, treasure 2 gives 0.51.
        if(Random.value < (50+(50*PlayerPrefs.GetFloat("treasure"))/100)/100)
        {
            // The amount is round(r1·10·stage + treasure·3·r2): with stage 2, treasure 1, r1 0.4
            // and r2 0.2 that is 8 + 0.6 = 8.6, rounded to 9; the label under Mark/nos is then
            // cleared.
            var money = (GameObject)Instantiate(Resources.Load("itemMoney"),transform.position,Quaternion.identity);
            ((itemTake)money.transform.Find("Mark").GetComponent(typeof(itemTake))).amount = Mathf.Round(Random.value * 10 * PlayerPrefs.GetFloat("stage") + PlayerPrefs.GetFloat("treasure") * 3 * Random.value);
            ((TextMesh)money.transform.Find("Mark/nos").GetComponent(typeof(TextMesh))).text = string.Empty;
        }

        // The crate collider turns off after 1 second, the piece colliders after 3, and everything
        // is destroyed after 6.
        yield return new WaitForSeconds(1);
        collider.enabled = false;
        yield return new WaitForSeconds(2);


        instance.transform.Find("Box01").collider.enabled = false;
        instance.transform.Find("Box02").collider.enabled = false;
        instance.transform.Find("Box03").collider.enabled = false;
        instance.transform.Find("Box04").collider.enabled = false;
        instance.transform.Find("Box05").collider.enabled = false;
        instance.transform.Find("Box06").collider.enabled = false;
        instance.transform.Find("Box07").collider.enabled = false;
        instance.transform.Find("Box08").collider.enabled = false;
        instance.transform.Find("Box09").collider.enabled = false;
        instance.transform.Find("Box10").collider.enabled = false;
        instance.transform.Find("Box11").collider.enabled = false;
        instance.transform.Find("Box12").collider.enabled = false;
        yield return new WaitForSeconds(3);

        // Unity defers Destroy to the end of the frame, so the lines after this one in the same
        // step still run.
        Destroy(this.gameObject);
        Destroy(instance.transform.Find("Box01").gameObject);
        Destroy(instance.transform.Find("Box02").gameObject);
        Destroy(instance.transform.Find("Box03").gameObject);
        Destroy(instance.transform.Find("Box04").gameObject);
        Destroy(instance.transform.Find("Box05").gameObject);
        Destroy(instance.transform.Find("Box06").gameObject);
        Destroy(instance.transform.Find("Box07").gameObject);
        Destroy(instance.transform.Find("Box08").gameObject);
        Destroy(instance.transform.Find("Box09").gameObject);
        Destroy(instance.transform.Find("Box10").gameObject);
        Destroy(instance.transform.Find("Box11").gameObject);
        Destroy(instance.transform.Find("Box12").gameObject);
        Destroy(instance.gameObject);
    }
}
