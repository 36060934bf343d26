using UnityEngine;

/// <summary>
/// Moves the player's rigidbody from the on-screen joystick and lets a raging player destroy
/// certain named obstacles on contact.
/// </summary>
public class JoyStickInput : MonoBehaviour
{
    private GameObject capeObject;
    private GameObject stacheObject;
    public Joystick joystick;
	/* This float sets the speed */
	private float speed;
    private float inSpeed;

	/* This float sets the speed of the object to rotate when
	 * moving it, you can also change it directly */
	public float rotationSpeed = 0.5f;
	
	public bool useAxisInput;
    private float h;
    private float v;
	
	/* This bool allows us to pause the game by disabling the input so
	 * the player can't move. */
	protected bool paused;
    private bool boosting;
	
	private GameManager manager;
    public bool raging;

    public GameObject explosion;


	void Start ()
	{
		/* Assigns our joystick to work it in the script - you don't need to change anything here */
		joystick = FindObjectOfType(typeof(Joystick)) as Joystick;
        manager = GameManager.Instance;
        inSpeed = manager.getSpeed();
        // Faster base speeds get a smaller multiplier, e.g. 3.0 gives 2.1 while 5.0 gives 3.0.
        if(inSpeed <= 3.2f)
            speed = inSpeed * .7f;
        else if(inSpeed > 3.2f && inSpeed < 4.0f)
            speed = inSpeed * .66f;
        else if(inSpeed >= 4.0f && inSpeed < 5.0f)
            speed = inSpeed * .63f;
        else if(inSpeed >= 5.0f)
            speed = inSpeed * .6f;

        capeObject = GameObject.Find("cape");
        stacheObject = GameObject.Find("stach");

        // Must run after the cape and mustache objects are found above.
        configExtras();

        if (manager.fxV == 0){
            audio.volume = 0;
        }else if (manager.fxV == 1){
            audio.volume = .6f;
        }
	}

private void configExtras(){
	if (manager.getCape()){ 
		capeObject.renderer.enabled=true; 
	}else{ capeObject.renderer.enabled=false; }
	if (manager.getMustache()){
		stacheObject.renderer.enabled=true;
	}else{ stacheObject.renderer.enabled=false; }
}
	
	public void setSpeed(float sp){
		// Replaces the scaled speed from Start with a flat 0.8 factor, discarding any boost added
		// so far.
		speed = sp * .8f;
	}

    public float getH(){
        return h;
    }

	public void OnPauseGame ()
	{
		paused = true;
		this.audio.volume = 0;
	}
		
	void OnResumeGame ()
	{
		paused = false;
		this.audio.volume = .6f * manager.fxV;
	}

    public void setBoost(int boost){
        boosting = true;
            if(boosting) {
              // Boosts add up on each call; nothing here takes them back off.
              speed += boost;   
            }
    }

	void FixedUpdate ()
	{
		if(!paused) {
				
			float x = joystick.position.x;
            float y = joystick.position.y;
		 
			 // Only turns while the stick is deflected, so the player keeps facing its last
			 // direction when released.
			 if (x != 0 || y != 0) {
	            float angle = Mathf.Atan2(y, x) * Mathf.Rad2Deg;
	            transform.rotation = Quaternion.Euler(new Vector3(0,0,angle));
	        }

			/* Assigns a vector to our joystick's position - you don't need to change anything here */ 
			h = joystick.position.x;
		    v = joystick.position.y;
			
	        // Each axis is written only when its input is nonzero, so a released axis keeps its
	        // current velocity.
	        if (Mathf.Abs(h) > 0) {
	            rigidbody2D.velocity = new Vector2(h * speed, rigidbody2D.velocity.y);
	        }
	        if (Mathf.Abs(v) > 0) {
	            rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, v * speed);
	        }
		}
	}
	
	/* Adjusts the joystick input to an axis, comparing the values h and v to decide
	 * which one will be the greatest one; this way it will prevent the joystick from
	 * moving diagonally if we keep force on the axis unbalanced. */  
	private float joyStickInput(Joystick jstick)
	{
	
		Vector2 temp_axis = new Vector2(Mathf.Abs (jstick.position.x), Mathf.Abs (jstick.position.y));
		// Zero counts as negative, but the product is still zero because the absolute value is
		// zero.
		int x = (jstick.position.x > 0 ? 1 : -1);
		int y = (jstick.position.y > 0 ? 1 : -1);
		 
		return (temp_axis.x > temp_axis.y ? temp_axis.x * x : temp_axis.y * y);   
	
	}

    void OnCollisionStay2D(Collision2D col)
	{	
        // Matching is by object name, so renamed wall or crate objects are no longer destroyed.
        if(raging){
            if(col.gameObject.name == "wall" 
                    || col.gameObject.name == "robotop"){
                Instantiate(explosion, transform.position, 
                      Quaternion.identity);
                audio.Play();
                Destroy(col.gameObject);
            }
            if(col.gameObject.name == "wmoveone"
                    || col.gameObject.name == "wallFullRotate"){
                Instantiate(explosion, transform.position, 
                      Quaternion.identity);
                audio.Play();        
                Destroy(col.gameObject);
            }    
            if(col.gameObject.name == "rotatewall"
                   || col.gameObject.name == "crate"){
                Instantiate(explosion, transform.position, 
                      Quaternion.identity);
                audio.Play();        
                Destroy(col.gameObject);
            } 
        }
    }
}
