/*
 * Moves the car and spins its LF and LB wheels each frame while its world x is at most 0.3. Awake
 * saves the start position and OnDisable puts the car back there.
 */
using UnityEngine;

public class CarRotation : MonoBehaviour
{
    public GameObject car;
    public GameObject LF;
    public GameObject LB;

    public float Speed;
    private float x, y, z;
    void Awake()
    {
        x = car.transform.position.x;
        y = car.transform.position.y;
        z = car.transform.position.z;

        car.transform.position = new Vector3(x, y, z);
    }
    void OnDisable()
    {
        car.transform.position = new Vector3(x, y, z);
    }
    void Start()
    {



    }

    // Update is called once per frame
    void Update()
    {

        if (car.transform.position.x <= 0.3f)
        {

            // Both moves are in the car's local space, so the x offsets cancel and the net step is
            // 2 × Speed along local z each frame.
            car.transform.Translate(Speed, 0, Speed);
            car.transform.Translate(-Speed, 0, Speed);



            LF.transform.Rotate(Vector3.right * 10);
            LB.transform.Rotate(Vector3.right * 10);


        }

    }
}
