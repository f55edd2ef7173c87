/*
 * Moves a name object in a straight line along the forward direction of its "Vector" child at 0.08
 * units per frame, unless Snach is set. It destroys itself when it touches OutArea or any object
 * tagged Star. Unlike the star classes, it spawns no crash effect and does not adjust its scale.
 */
using UnityEngine;

public class MoveCreaterName : MonoBehaviour
{

    Quaternion vectorRotation;
    Transform vector;

    public GameObject Crash;
    [HideInInspector]
    public bool Snach = false;

    public Vector3 defaultScale = Vector3.zero;
    // Use this for initialization
    void Start()
    {
        //頂点情報取得
        vector = transform.FindChild("Vector").transform;
        //角度情報取得
        vectorRotation = transform.localRotation;


        // Recorded but not read anywhere in this class.
        defaultScale = transform.lossyScale;
    }

    // Update is called once per frame
    void Update()
    {
        // Keeps only the z rotation so the object stays flat in the 2D plane.
        transform.eulerAngles = new Vector3(0, 0, transform.eulerAngles.z);
        Move();


        if (Input.GetKey(KeyCode.Space))
        {

        }

    }

    void Move()
    {
        //角度リセット
        vector.transform.localRotation = vectorRotation;

        if (!Snach)
        {
            float Speed = 0.08f;
            // direction is always 0 here, so only the single step below runs each frame.
            int direction = 0;

            if (direction == 2)
                transform.eulerAngles -= new Vector3(0, 0, 0.1f);
            transform.position += transform.TransformDirection(vector.transform.forward) * Speed;




            if (direction == 3)
                transform.position += transform.TransformDirection(vector.transform.forward) * Speed;
        }


    }
    void OnTriggerEnter(Collider collider)
    {
        //画面領域から出たら破壊
        if (collider.name == "OutArea")
            Destroy(this.gameObject);
        //星同士がぶつかったら破壊
        if (collider.gameObject.tag == "Star")
        {
            // Destroyed with no crash effect or sound, unlike Star and GreenStar.
            Destroy(this.gameObject);
        }
    }
}
