/*
 * Bounces the object up and down. It waits delay seconds after Start, then falls under gravity,
 * and on each frame it is below limInf its upward speed gains 2 times jumpSpeed, capped at max.
 */
using UnityEngine;

public class Salto : MonoBehaviour {

    public float yVelocity; //Saltamos la velocidad en el eje yy
    public float limInf = -4.0f;
    public float gravity = 8.0f;
    public float jumpSpeed = 50.0f;
    public float max = 14;
    public float delay;
    private float activoTime;
    private bool activo;




    
	// Use this for initialization
	void Start () {

        this.activo = false;
        this.activoTime = Time.time;
	
	}
	
	// Update is called once per frame
	void Update () {

        if (this.activo)
        {

            this.yVelocity -= this.gravity * Time.deltaTime;
            transform.position += new Vector3(0, yVelocity * Time.deltaTime, 0);
            if (this.transform.position.y < this.limInf)
            {
                // With the defaults, a speed of -5 becomes 95 and is then capped to 14.
                this.yVelocity += 2 * this.jumpSpeed;
                if (yVelocity > max)
                {
                    yVelocity = max;
                }
            }
        }
        else
        {

            if (Time.time > this.activoTime + this.delay)
            {

                this.activo = true;

            }

        }
	}
}
