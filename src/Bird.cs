/*
 * Runs one pooled bird through its flight cycle. Fly picks a random skin, speed, side, height and
 * seat roll, then starts a coroutine that moves the bird across the screen. A bird with a reserved
 * seat point switches, inside the middle band, to homing onto that point. There it parents itself,
 * adds the point's influence to the swing, waits, and flies to the nearer border. KickAway cancels
 * whichever stage is running and sends the bird to the border faster, with scores, quest and
 * achievement credit. IsAvailable tells the pool when the bird may be reused, and every finished
 * flight returns the reserved point to BirdPointManager.
 */
using UnityEngine;
using System.Collections;

public class Bird : MonoBehaviour
{
    public bool Initialized { get; set; }
    public bool IsAvailable { get; set; }

    /// <summary>
    /// Passed as the _play argument: play restarts a movement coroutine, stop only cancels it.
    /// </summary>
    const bool stop = false;
    const bool play = true;
    
    public GameObject[] skinPrefs;

    [Tooltip("Ширина спрайта скина. Нужно, чтобы отследить, насколько птичке залетать за край камеры.")]
    public float width = 10;
    [Tooltip("Ширина коридора в центре, из которого птичка может стартануть на игрока.")]
    public float middleWidth = 1;
    GameObject skin;

    [Space(6)]
    public BirdStateMain state;

    [Space(7)]
    public float minSpeed = 1;
    public float maxSpeed = 2;

    [Space(7)]
    [Range(0, 1)]
    public float minHeigh = 0.7f;
    [Range(0, 1)]
    public float maxHeigh = 0.5f;

    [Space(7)]
    [Range(0, 100)]
    public float chanceToSeat = 1;

    [Space(7)]
    [SerializeField] float minSeatPeriod = 1;
    [SerializeField] float maxSeatPeriod = 2;

    public AudioClip[] kickSFXs;

    Vector3 viewPort;

    Transform realParent;
    Transform targetPoint;

    BirdClick birdClick;

    float leftMiddle;
    float rightMiddle;
    float speed;
    bool seat;
    /// <summary>
    /// World x limits lying half a sprite width beyond the camera sides; a horizontal flight ends
    /// once the bird passes either one.
    /// </summary>
    float left;
    float right;
    /// <summary>
    /// Acceleration this bird adds to the swing while seated, read from its seat point and removed
    /// again when it leaves.
    /// </summary>
    float influence;


    /// <summary>
    /// Runs on every enable, so the camera-derived limits and the parked start position are
    /// recomputed each time.
    /// </summary>
    void OnEnable()
    {
        Initialize();
    }

    void Initialize()
    {
        // The z at the near clip plane makes ViewportToWorldPoint return points on the camera's
        // plane; y and x are filled in per flight.
        viewPort = new Vector3(0, 0, Camera.main.nearClipPlane);
        Vector3 middle = new Vector3(0.5f, 0.5f, Camera.main.nearClipPlane);
        leftMiddle = Camera.main.ViewportToWorldPoint(middle).x - middleWidth;
        rightMiddle = Camera.main.ViewportToWorldPoint(middle).x + middleWidth;

        left = CameraPoints.camSideLeft - (width / 2);
        right = CameraPoints.camSideRight + (width / 2);

        // Kept because SeatOnPlayer reparents the bird to its seat point, and later flights must
        // move back under this parent.
        realParent = transform.parent;
        Vector3 pos = transform.position;
        pos.x = left;
        transform.position = pos;

        birdClick = GetComponent<BirdClick>();

        // The bird is parked off-screen at the left limit and marked free for BirdController to
        // launch.
        IsAvailable = true;
        Initialized = true;
    }

    /// <summary>
    /// Must run first in Fly: later steps call BirdSkinController on the new skin, and the old skin
    /// is destroyed so only one exists.
    /// </summary>
    void SetRandomSkin()
    {
        int index = Random.Range(0, skinPrefs.Length);

        if (skin != null)
            Destroy(skin);

        skin = Instantiate(skinPrefs[index], transform);
        skin.transform.localPosition = Vector2.zero;
        skin.transform.localRotation = Quaternion.identity;
    }

    public void Fly()
    {
        SetRandomSkin();

        SetRealParent();
        SetRandomSpeed();
        SetRandomSidePosition();
        SetRandomSeat();
        FlyHorizontal(play);

        state = BirdStateMain.Fly;

        // Lets BirdClick accept one click again for this new flight.
        birdClick.Reset();
    }


    void SetRealParent()
    {
        transform.SetParent(realParent);
    }

    void SetRandomSpeed()
    {
        speed = Random.Range(minSpeed, maxSpeed);
    }

    void SetRandomSidePosition()
    {
        viewPort.y = Random.Range(minHeigh, maxHeigh);
        // When isLeftSide is true the bird starts at the right edge (viewport x 1) with negated
        // speed, so it travels left. Otherwise it starts at the left edge, moves right and gets a
        // mirrored skin.
        bool isLeftSide = Random.Range(0, 2) == 0 ? true : false;
        if (isLeftSide)
        {
            viewPort.x = 1;
            speed = -speed;
        }
        else
        {
            viewPort.x = 0;
            skin.GetComponent<BirdSkinController>().Mirror();
        }
        float x = Camera.main.ViewportToWorldPoint(viewPort).x;
        float y = Camera.main.ViewportToWorldPoint(viewPort).y;

        // Moves the start half a sprite width past the edge, so the bird enters from out of view.
        if (isLeftSide)
            x = x + (width / 2);
        else
            x = x - (width / 2);

        Vector2 pos = new Vector2(x, y);
        transform.position = pos;

        transform.rotation = Quaternion.identity;
    }

    void SetRandomSeat()
    {
        seat = false;
        // A seat needs both a successful roll and a free point. Without a free point the bird only
        // crosses the screen.
        seat = Random.Range(0, 100) < chanceToSeat;


        if (seat)
        {
            // GetFreePoint removes the point from the free list, reserving it for this bird until
            // ResetTargetPoint hands it back.
            targetPoint = BirdPointManager.instance.GetFreePoint();
            if (targetPoint == null)
            {
                seat = false;
                return;
            }
            influence = BirdPointManager.instance.GetBirdInfluence(targetPoint);
        }
    }


    void ResetTargetPoint()
    {
        // The null check makes repeat calls harmless, since several exit paths call this.
        if (targetPoint != null)
        {
            BirdPointManager.instance.SetFreePoint(targetPoint);
            targetPoint = null;
        }
    }

	void FlyHorizontal(bool _play)
	{
		// Coroutines are started by name so they can be stopped by name; stopping first keeps two
		// copies from ever running.
		StopCoroutine("FlyHorizontalAsync");

		if (_play)
		{
			skin.GetComponent<BirdSkinController>().SetBirdState(BirdState.Fly);
			StartCoroutine("FlyHorizontalAsync");
		}
	}

	void FlyToPoint(bool _play)
	{
		StopCoroutine("FlyToPointAsync");

		if (_play)
		{
			StartCoroutine("FlyToPointAsync");
		}
	}

	public void FlyToBorder(bool _play, bool fast = false)
	{
		StopCoroutine("FlyToBorderAsync");

		if (_play)
		{
			// The boost multiplies a fresh random speed in FlyToBorderAsync: 6 for a kick, 4 for a
			// normal departure.
			if (fast)
				StartCoroutine("FlyToBorderAsync", 6f);
			else
				StartCoroutine("FlyToBorderAsync", 4f);
		}
	}

	public void KickAway()
	{
		// Stops the horizontal, homing or seated-wait coroutine, so a kicked bird never reaches
		// its seat or departs twice.
		StopAllCoroutines();
		FlyToBorder(true, true);
		if(AchManager.isInitialized) AchManager.instance.IncrementAchievementValue(AchType.KickBirdsAT);	
		SessionScores.instance.AddKickingBirdScores();
		PopupController.instance.MakePopupCloud(transform);
		RegisterKickingBirds();
		PlayKickSFX();
	}

	void RegisterKickingBirds()
	{
		QuestManager.instance.RegisterQuest(QuestType.KickBirdsSession);
		QuestManager.instance.RegisterQuest(QuestType.KickBirdsTotal);
	}

	void PlayKickSFX()
	{
		int randomIndex = Random.Range(0, kickSFXs.Length);
		SFX.Play(kickSFXs[randomIndex]);
	}

	/// <summary>
	/// Speed is a per-frame step not scaled by deltaTime, so movement is frame-rate bound; isPaused
	/// halts it because timeScale does not.
	/// </summary>
	IEnumerator FlyHorizontalAsync()
	{
		IsAvailable = false;

		yield return null;
		while (true)
		{
			while (GameManager.isPaused)
				yield return null;

			transform.Translate(transform.right * speed);

			// Leaving the limits ends the flight, frees the bird and returns any reserved point.
			if (transform.position.x < left || transform.position.x > right)
			{
				IsAvailable = true;
				ResetTargetPoint();
				yield break;
			}

			// Seating birds leave the crossing as soon as their x enters the middle band and home
			// onto the reserved point instead.
			if (seat && transform.position.x > leftMiddle && transform.position.x < rightMiddle)
			{
				FlyToPoint(play);
				yield break;
            }

			yield return null;
		}
	}

	IEnumerator FlyToPointAsync()
	{
		// Direction is recomputed every step because the seat point moves with the swing.
		float distance = Vector3.Distance(transform.position, targetPoint.position);
		Vector3 direction = targetPoint.position - transform.position;
        SetMirrored(direction);
		float seatTime = Random.Range(minSeatPeriod, maxSeatPeriod);
		// Homing is four times the crossing speed. The loop stops within 1.1 steps, so it cannot
		// overshoot back and forth: speed 0.05 gives 0.2 per frame and a stop within 0.22.
		speed = Mathf.Abs(speed) * 4;

		float minDistance = Mathf.Abs(speed) * 1.1f;
		

		while (distance > minDistance)
		{
			while (GameManager.isPaused)
				yield return null;

			transform.Translate(direction.normalized * speed);

			distance = Vector3.Distance(transform.position, targetPoint.position);
			direction = targetPoint.position - transform.position;
			
			yield return null;
		}

		SeatOnPlayer();
		SwingBalancing.instance.IncreaseAcceleration(influence);
		// WaitForSeconds uses scaled time, so a pause with timeScale 0 also stretches the seated
		// period.
		yield return new WaitForSeconds(seatTime);
		FlyToBorder(play);
	}

	IEnumerator FlyToBorderAsync(float boost)
	{

		// Only a seated bird undoes its acceleration and earns fly-away scores; holding credit
		// also needs a swing that is not stopped.
		if(state == BirdStateMain.Seat)
		{
			SwingBalancing.instance.DecreaseAcceleration(influence);
			GetScoreOfFlyingAwayBirds();

			if(SwingState.state != SwingActualState.Stop) { 
				if (AchManager.isInitialized) AchManager.instance.IncrementAchievementValue(AchType.HoldBirdsAT, 1);
				RegisterHoldingBirds();
			}
			   
		}

		skin.GetComponent<BirdSkinController>().SetBirdState(BirdState.Fly);
		state = BirdStateMain.Fly;

		Vector2 target = GetFlyToBorderTarget();

		SetRealParent();

		// The direction is fixed once because the border target does not move; the same 1.1-step
		// stop rule applies.
		speed = Random.Range(minSpeed, maxSpeed) * boost;

		transform.rotation = Quaternion.identity;

		float minDistanse = speed * 1.1f;

		float distance = Vector2.Distance(transform.position, target);
		Vector2 direction = target - (Vector2)transform.position;

		SetMirrored(direction);

		while (distance > (minDistanse))
		{
			while (GameManager.isPaused)
				yield return null;

			transform.Translate(direction.normalized * speed);

			distance = Vector2.Distance(transform.position, target);

			yield return null;
		}

		// Hiding the skin and setting state None make BirdClick ignore the bird until its next
		// Fly.
		skin.GetComponent<BirdSkinController>().SetBirdState(BirdState.None);
		state = BirdStateMain.None;
		IsAvailable = true;
		ResetTargetPoint();
	}

	void RegisterHoldingBirds()
	{
		QuestManager.instance.RegisterQuest(QuestType.HoldBirdsSession);
		QuestManager.instance.RegisterQuest(QuestType.HoldBirdsTotal);
	}


	Vector2 GetFlyToBorderTarget()
	{
		float x = 0;
		float y = 0;

		// Chooses the nearer border. With left -10, right 10 and x 3: 13 > 7, so the bird heads
		// right.
		if(transform.position.x - left > right - transform.position.x)
			x = right;
		else
			x = left;

		y = Camera.main.ViewportToWorldPoint(new Vector3(0, Random.Range(minHeigh, maxHeigh))).y;


		return new Vector2(x, y);
	}

	void GetScoreOfFlyingAwayBirds()
	{
		// Pairs with BalanceTimer.AddBird in SeatOnPlayer.
		BalanceTimer.instance.RemoveBird();

		if (SwingState.state != SwingActualState.Stop)
		{
			SessionScores.instance.AddBirdFlyingAwayScores();
		}
	}

	void SeatOnPlayer()
	{
		Transform playerPosPoint = SkinController.instance.skinTransform;
		// Parenting to the seat point makes the bird ride the swing; its world position stays
		// where homing stopped.
		transform.SetParent(targetPoint);
		transform.rotation = targetPoint.rotation;

		skin.GetComponent<BirdSkinController>().SetBirdState(BirdState.Seat);

		// The point's clockwise value is passed to the swing's impulse on landing.
		int clockwise = BirdPointManager.instance.GetPointClockwise(targetPoint);
		SwingBalancing.instance.StartBirdImpulse(clockwise);

		state = BirdStateMain.Seat;

		BalanceTimer.instance.AddBird();
	}

    void SetMirrored(Vector3 direction)
    {
        // A direction within 90 degrees of +x mirrors the skin, matching rightward crossings in
        // SetRandomSidePosition.
        if(Vector3.Angle(direction, Vector3.right) < 90)
            skin.GetComponent<BirdSkinController>().Mirror();
        else
            skin.GetComponent<BirdSkinController>().Mirror(false);
    }
}
