/*
 * Moves a spell projectile whose tag is taken from the player's current magic attribute, so that
 * enemy trigger handlers choose the matching damage branch. Awake sets the tag and attaches a
 * matching particle child. Start then faces the projectile along the player's direction and tilts
 * it, and Update moves it each frame until no camera sees it.
 */
using UnityEngine;

public class Ohuda : MonoBehaviour {
    public GameObject fireparticle;
    public GameObject iceparticle;

    public GameObject thunderparticle;
    GameObject go;
    private int lookat;
    private float delta;
    private float moveforce = 0.15f;
    string attribute;
    //回転スピード指定orz
    public float rotation;
    public GameObject ThunderLinePrefab;
    float thunderline;

    // Use this for initialization
    void Awake()
    {

        attribute = PlayerSetthings.MagicAttribute();
        tag = attribute;
        // An attribute other than fire, ice or thunder leaves go null, and Start's rotation of go
        // then throws.
        if (tag == "fire")
        {
            go = Instantiate(fireparticle, transform.position, Quaternion.identity);
            go.transform.position = transform.position;
            go.transform.parent = transform;

        }
        if (tag == "ice")
        {
            go = Instantiate(iceparticle, transform.position, Quaternion.identity);
            go.transform.position = transform.position;
            go.transform.parent = transform;
        }
        if (tag == "thunder")
        {
            go = Instantiate(thunderparticle, transform.position, Quaternion.identity);
            go.transform.position = transform.position;
            go.transform.parent = transform;
        }
    }
    void Start()
    {
        //初期化
        lookat = PlayerController.PLookat();

        //ここから向きの変更
        transform.localScale = new Vector3(0.5f * lookat, 0.5f, 1);

        //回転
        transform.Rotate(0, 0, rotation * 600);
        //パーティクルフラッシュだけ逆にしたらそれっぽい。
        go.transform.Rotate(0,0, rotation*-600);

        if (lookat == -1)
        {
            // Update uses rotation as the per-frame local y step, and it is negated here for
            // left-facing shots, after the tilt above has already been applied with the original
            // sign.
            rotation *= -1;
        }
    }

    // Update is called once per frame
    void Update()
    {
        //移動処理
        transform.Translate(lookat * moveforce, rotation, 0);
        if (go)
        {
            go.transform.position = transform.position;

        }
      
        // isVisible is false once no camera renders the object, so the shot is removed when it
        // goes off screen.
        if (!GetComponent<Renderer>().isVisible)
        {
            Destroy(this.gameObject);

        }
    }
}
