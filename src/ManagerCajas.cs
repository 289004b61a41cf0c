/*
 * Runs a finger-count game: a queue of cantCajas boxes, each of a kind from 1 to GameMode.level,
 * where the player must touch with as many fingers at once as the front box's kind and then lift
 * them all. Awake attaches the game mode component, builds one pool per kind, fills the queue and
 * places the boxes in their slots. Update measures each touch, calls Hit or Miss, and slides boxes
 * toward their slots. Hit moves the queue forward through NextBox. Miss locks input for blockTime
 * seconds and swaps to desaturated looks until Saturate restores them.
 */
using UnityEngine;

public class ManagerCajas : MonoBehaviour {

	/// <summary>
	/// Kind of each queued box, 1-based; index 0 is the front box the player must match, and
	/// cajasGO holds its GameObject at the same index.
	/// </summary>
	public int [] cajas;
	/// <summary>
	/// Queue length; sizes cajas, cajasGO and targetPosition in Awake.
	/// </summary>
	public int cantCajas;
	
	/// <summary>
	/// One pool per kind, so kind k is always served by poolsCajas[k-1] and the array length equals
	/// GameMode.level.
	/// </summary>
	public Pool<GameObject>[] poolsCajas;
	/// <summary>
	/// Prefabs for kinds 1 to 11, cloned by the matching FactoryCaja methods.
	/// </summary>
	public GameObject Caja1, Caja2, Caja3, Caja4, Caja5, Caja6, Caja7, Caja8, Caja9, Caja10, Caja11;
	
	public TextMesh score;
	public Vector2 pos;
	
	public GameObject[] cajasGO;
	/// <summary>
	/// Fixed slot positions; slots never move, boxes shift between them and ease toward them in
	/// Update.
	/// </summary>
	public Vector3[] targetPosition;
	
	PoolObject<GameObject> po;
	
	public GameMode gameMode;
	
	/// <summary>
	/// Highest touch count seen since the last release, so a gesture is judged by its peak number
	/// of fingers.
	/// </summary>
	int maxTouch;
	
	public AudioSource aS;
	public AudioClip gameOver;
	
	public AudioSource music;
	
	public BackgroundManager background;
	
	public float blockTime;
	
	bool isBlocked;
	/// <summary>
	/// Countdown for the input lock; it is decremented every frame even when not blocked and is
	/// reset to blockTime on each Miss.
	/// </summary>
	float blockTimeTemp;
	
	/// <summary>
	/// True after NextBox until the front box is within 0.02 units of its slot.
	/// </summary>
	bool isMoving;
	
	public Rayo rayo;
	
	public ExplotarCaja explotarCaja;
	
	public ScoreScreen scoreScreen;
	
	//Clases niveles
	public GameObject GUITime, GUILivesIcon;
	
	//Materiales y colores
	//Colores para cobdos
	public Material cubosS;
	public Material cubosD;
	
	//Colores para texto
	public Color textoS;
	public Color textoD;	
	
	void Awake () {
		Destroy (GameObject.FindGameObjectWithTag("MenuMusic"));
		// Attaches the mode component first, since gameMode is used by Update, Hit and Miss.
		SetGameMode();
		// The event label reports level minus one, so level 3 is sent as "Level 2 Start".
		GoogleAnalyticsHandler.instance.SendEvent("Game", GameMode.mode == GameMode.Modes.Unlock ? "Normal" :
						GameMode.mode == GameMode.Modes.Survival ? "Survival" : "Time Trial", "Level "+(GameMode.level - 1)+" Start");
		cajas = new int[ cantCajas ];
		poolsCajas = new Pool<GameObject>[ GameMode.level ];
		cajasGO = new GameObject[ cantCajas ];
		InicializePools();
		
		for (int i = 0; i < cantCajas ; i++) {
			// The integer Random.Range excludes its upper bound, so level 3 yields kinds 1, 2 or
			// 3, each with an existing pool.
			cajas[i] = Random.Range(1, GameMode.level + 1);
			po = poolsCajas[cajas[i]-1].GetPoolObject();
			po.active = true;
			cajasGO[i] = po.obj;
			po.obj.transform.parent = transform;
		}
		
		// The front box is shown at double size to mark it as the one to match.
		cajasGO[0].transform.localScale = Vector3.one*2;
		// Background colour index is the front kind minus one.
		background.ChangeColor(cajas[0]-1);
		
		targetPosition = new Vector3[ cantCajas ];
		for (int i = 0; i < cantCajas ; i++) {
			// Slot x is pos.x*i - 1; with pos.x = 1.5 the slots sit at -1, 0.5 and 2. Boxes are
			// placed directly here, with no easing.
			targetPosition[i] = new Vector3(pos.x*i - 1, pos.y, 0);
			cajasGO[i].transform.position = targetPosition[i];
		}
		
		
	}
	
	void Update () {
		blockTimeTemp-=Time.deltaTime;
		if(!isBlocked){
			// Fires once every finger has lifted after at least one touch: with front kind 3,
			// touching with 2 then 3 fingers and lifting gives maxTouch 3 and a Hit, while any
			// moment with 4 fingers gives a Miss.
			if(Input.touchCount == 0 && maxTouch > 0){
				if(maxTouch == cajas[0]){
					Hit ();
				}else{
					Miss ();
				}
				// Reset so the next gesture starts counting from zero.
				maxTouch = 0;
				score.text = gameMode._puntos.ToString();
			}
			
			if(Input.touchCount > maxTouch){
				maxTouch = Input.touchCount;
			}
		}else{
			// While blocked, touches are ignored and maxTouch stays at 0; once the countdown
			// passes zero the lock lifts and the normal look returns.
			if(blockTimeTemp < 0){
				isBlocked = false;
				Saturate();
			}
		}
		
		if(isMoving)
		{
			for (int i = 0; i < cajasGO.Length; i++) {
				// Each frame covers 10% of the remaining distance, so the ease depends on frame
				// rate rather than time.
				cajasGO[i].transform.position = Vector3.Lerp(cajasGO[i].transform.position , targetPosition[i] , 0.1f);
			}
						
			// Only the front box is checked; the others are assumed close enough by then.
			if(Vector3.Distance(cajasGO[0].transform.position , targetPosition[0]) < 0.02f)
				isMoving = false; 
		}
		
		// Escape, also the Android back button, ends the game.
		if(Input.GetKeyDown(KeyCode.Escape)){
			gameMode.End ();
		}
	}
	
	void Hit(){
		// NextBox runs first so the background below takes the colour of the new front kind.
		NextBox();
		explotarCaja.Explode ();
		gameMode.CubeBroken();
		rayo.Activate();
		music.volume = 1f;
		
		background.ChangeColor(cajas[0]-1);
	}
	
	void Miss(){
		Desaturate ();
		
		// The shake lasts blockTime, the same length as the input lock set below.
		iTween.ShakePosition(cajasGO[0] , Vector3.one*0.15f , blockTime);
		isBlocked = true;
		gameMode.Miss();
		
		Handheld.Vibrate();
		
		blockTimeTemp = blockTime;
		
		music.volume = 0.45f;
	}
	
	public void NextBox(){
		// Returns the front box to the pool of its kind, the same as poolsCajas[cajas[0]-1]; a
		// kind outside 1 to 11 is returned nowhere.
		switch (cajas[0]) {
			case 1:
				poolsCajas[0].ReturnObjectToPool (cajasGO[0]);
				break;
			case 2:
				poolsCajas[1].ReturnObjectToPool (cajasGO[0]);
				break;
			case 3:
				poolsCajas[2].ReturnObjectToPool (cajasGO[0]);
				break;
			case 4:
				poolsCajas[3].ReturnObjectToPool (cajasGO[0]);
				break;
			case 5:
				poolsCajas[4].ReturnObjectToPool (cajasGO[0]);
				break;
			case 6:
				poolsCajas[5].ReturnObjectToPool (cajasGO[0]);
				break;
			case 7:
				poolsCajas[6].ReturnObjectToPool (cajasGO[0]);
				break;
			case 8:
				poolsCajas[7].ReturnObjectToPool (cajasGO[0]);
				break;
			case 9:
				poolsCajas[8].ReturnObjectToPool (cajasGO[0]);
				break;
			case 10:
				poolsCajas[9].ReturnObjectToPool (cajasGO[0]);
				break;
			case 11:
				poolsCajas[10].ReturnObjectToPool (cajasGO[0]);
				break;
		}
		
		// Shifts both arrays left, dropping the front; every box keeps its position, so each ends
		// one slot right of its new target until Update eases it over.
		for (int i = 0; i < cajas.Length-1 ; i++) {
			cajas[i] = cajas[i+1];
			cajasGO[i] = cajasGO[i+1];
		}
		// The freed last slot gets a fresh random kind drawn from that kind's pool.
		cajas[cajas.Length-1] = Random.Range(1, GameMode.level+1);
		po = poolsCajas[cajas[cajas.Length-1]-1].GetPoolObject();
		po.active = true;
		cajasGO[cajasGO.Length-1] = po.obj;
		po.obj.transform.parent = transform;
		
		isMoving= true;
		
		// Init resets scale to one, so only the current front box stays enlarged.
		cajasGO[0].transform.localScale = Vector3.one*2;
	}
	
	void SetGameMode(){
		switch (GameMode.mode) {
			case GameMode.Modes.Unlock:
				Unlocker u = gameObject.AddComponent<Unlocker>();
				u.time = GUITime;
				u.iconLives = GUILivesIcon;
				gameMode = u;
				break;
			case GameMode.Modes.Survival:
				Survival s = gameObject.AddComponent<Survival>();
				s.iconLives = GUILivesIcon;
				gameMode = s;
				break;
			case GameMode.Modes.TimeTrial:
				TimeTrial t = gameObject.AddComponent<TimeTrial>();
				t.time = GUITime;
				gameMode = t;
				break;
			default:
				break;
		}
		
		// Init is called before manager and scoreScreen are assigned to the mode.
		gameMode.Init ();
		gameMode.manager = this;
		gameMode.scoreScreen = scoreScreen;			
	}
	
	void InicializePools ()
	{
		// Level n creates pools 0 to n-1, matching the kinds Random.Range can draw; any other
		// level leaves every pool null.
		switch (GameMode.level) {
			case 1:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				break;
			case 2:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				break;
			case 3:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				break;
			
			case 4:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				break;
			
			case 5:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				break;
			case 6:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				poolsCajas[5] = new Pool<GameObject>( FactoryCaja6 , Init , Fin , true);
				break;
			
			case 7:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				poolsCajas[5] = new Pool<GameObject>( FactoryCaja6 , Init , Fin , true);
				poolsCajas[6] = new Pool<GameObject>( FactoryCaja7 , Init , Fin , true);
				break;
			
			case 8:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				poolsCajas[5] = new Pool<GameObject>( FactoryCaja6 , Init , Fin , true);
				poolsCajas[6] = new Pool<GameObject>( FactoryCaja7 , Init , Fin , true);
				poolsCajas[7] = new Pool<GameObject>( FactoryCaja8 , Init , Fin , true);
				break;
			
			case 9:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				poolsCajas[5] = new Pool<GameObject>( FactoryCaja6 , Init , Fin , true);
				poolsCajas[6] = new Pool<GameObject>( FactoryCaja7 , Init , Fin , true);
				poolsCajas[7] = new Pool<GameObject>( FactoryCaja8 , Init , Fin , true);
				poolsCajas[8] = new Pool<GameObject>( FactoryCaja9 , Init , Fin , true);
				break;
			
			case 10:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				poolsCajas[5] = new Pool<GameObject>( FactoryCaja6 , Init , Fin , true);
				poolsCajas[6] = new Pool<GameObject>( FactoryCaja7 , Init , Fin , true);
				poolsCajas[7] = new Pool<GameObject>( FactoryCaja8 , Init , Fin , true);
				poolsCajas[8] = new Pool<GameObject>( FactoryCaja9 , Init , Fin , true);
				poolsCajas[9] = new Pool<GameObject>( FactoryCaja10 , Init , Fin , true);
				break;
			
			case 11:
				poolsCajas[0] = new Pool<GameObject>( FactoryCaja1 , Init , Fin , true);
				poolsCajas[1] = new Pool<GameObject>( FactoryCaja2 , Init , Fin , true);
				poolsCajas[2] = new Pool<GameObject>( FactoryCaja3 , Init , Fin , true);
				poolsCajas[3] = new Pool<GameObject>( FactoryCaja4 , Init , Fin , true);
				poolsCajas[4] = new Pool<GameObject>( FactoryCaja5 , Init , Fin , true);
				poolsCajas[5] = new Pool<GameObject>( FactoryCaja6 , Init , Fin , true);
				poolsCajas[6] = new Pool<GameObject>( FactoryCaja7 , Init , Fin , true);
				poolsCajas[7] = new Pool<GameObject>( FactoryCaja8 , Init , Fin , true);
				poolsCajas[8] = new Pool<GameObject>( FactoryCaja9 , Init , Fin , true);
				poolsCajas[9] = new Pool<GameObject>( FactoryCaja10 , Init , Fin , true);
				poolsCajas[10] = new Pool<GameObject>( FactoryCaja11 , Init , Fin , true);
				break;
		}
	}
	
	/// <summary>
	/// Each factory clones one prefab and is handed to a Pool as its creation callback.
	/// </summary>
	public GameObject FactoryCaja1(){
		return (GameObject)Instantiate (Caja1);
	}
	public GameObject FactoryCaja2(){
		return (GameObject)Instantiate (Caja2);
	}
	public GameObject FactoryCaja3(){
		return (GameObject)Instantiate (Caja3);
	}
	public GameObject FactoryCaja4(){
		return (GameObject)Instantiate (Caja4);
	}
	public GameObject FactoryCaja5(){
		return (GameObject)Instantiate (Caja5);
	}
	public GameObject FactoryCaja6(){
		return (GameObject)Instantiate (Caja6);
	}
	public GameObject FactoryCaja7(){
		return (GameObject)Instantiate (Caja7);
	}
	public GameObject FactoryCaja8(){
		return (GameObject)Instantiate (Caja8);
	}
	public GameObject FactoryCaja9(){
		return (GameObject)Instantiate (Caja9);
	}
	public GameObject FactoryCaja10(){
		return (GameObject)Instantiate (Caja10);
	}
	public GameObject FactoryCaja11(){
		return (GameObject)Instantiate (Caja11);
	}
	
	/// <summary>
	/// Puts the normal material back on every queued box and the normal colour on the score text;
	/// only Unlock and TimeTrial have a timer text to recolour. Hit cannot run while blocked, so no
	/// box joins the queue between Desaturate and Saturate.
	/// </summary>
	public void Saturate ()
	{
		background.Saturate();
		for (int i = 0; i < cajasGO.Length ; i++) {
			cajasGO[i].renderer.material = cubosS;
		}
		score.GetComponent<TextMesh>().color = textoS;
		if(GameMode.mode == GameMode.Modes.Unlock){
			((Unlocker)gameMode).timeTM.color = textoS;
		}else if(GameMode.mode == GameMode.Modes.TimeTrial){
			((TimeTrial)gameMode).timeTM.color = textoS;
		}
	}
	
	/// <summary>
	/// Mirror of Saturate, applying the desaturated material and text colour; called from Miss at
	/// the start of the lock.
	/// </summary>
	public void Desaturate ()
	{
		background.Desaturate();
		for (int i = 0; i < cajasGO.Length ; i++) {
			cajasGO[i].renderer.material = cubosD;
		}
		score.GetComponent<TextMesh>().color = textoD;
		if(GameMode.mode == GameMode.Modes.Unlock){
			((Unlocker)gameMode).timeTM.color = textoD;
		}else if(GameMode.mode == GameMode.Modes.TimeTrial){
			((TimeTrial)gameMode).timeTM.color = textoD;
		}
	}
	
	/// <summary>
	/// Callback given to each pool: activates the box, sends Start to its scripts without requiring
	/// a receiver, and resets scale so an earlier front box's double size does not carry over.
	/// </summary>
	public void Init(GameObject go)
	{
		go.SetActive(true);
		go.SendMessage("Start" , SendMessageOptions.DontRequireReceiver);
		go.transform.localScale = Vector3.one;
	}

	
	/// <summary>
	/// Callback given to each pool: deactivates the box, sends Sleep without requiring a receiver,
	/// and parks it at the manager's position.
	/// </summary>
	public void Fin(GameObject go)
	{
		go.SetActive (false);
		go.SendMessage("Sleep" , SendMessageOptions.DontRequireReceiver);
		go.transform.position = transform.position;
	}
}
