/*
 * Controls one opponent. Each frame it moves a wall shadow and turns a ground shadow to follow its
 * position. On a laser event it kills the hero on its facing side, fires a short beam, stops
 * spawning and sets every opponent to idle. Destroying it turns off its colliders and shadows,
 * flashes a hit effect, shows the sliced object, then resets and deactivates it after about three
 * seconds. OnSpawned slides it to local x 0 over two seconds and clears defaultValues, so the next
 * reset restores its parts.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class OpponentController : MonoBehaviour
{
	private SpawnSide side;
	public SlicedController1 slicedController;
	public GameObject hitEffect;
    public GameObject laserEffect;
    public GameObject muzzleFlashEffect;
	private Animator anim;
	public GameObject shadowWall;
	public GameObject shadowGround;
	private Vector3 startPosition;

	/// <summary>
	/// Starts true and is cleared by OnSpawned; while it is true, DefaultValues returns without
	/// restoring anything.
	/// </summary>
	private bool defaultValues = true;

	void Awake()
	{
		anim = GetComponent<Animator>();
	}

	void Start()
	{
		// The shadow's local position is read once here; DisplayShadow reuses its y and z on every
		// frame.
		startPosition = shadowWall.transform.localPosition;
	}
 
	void Update()
	{
		DisplayShadow();
	}

	void Laser()
	{
		SpawnSide side;

		// A mirrored opponent (negative x scale) counts as Left and any other as Right; that side
		// is passed to KillHero.
		if (transform.localScale.x < 0)
		{
			side = SpawnSide.Left;
		}
		else
		{
			side = SpawnSide.Right;
		}

		GameObject.FindObjectOfType<GameController>().KillHero(side);
        StartCoroutine(LaserCoroutine());
		GameObject.FindObjectOfType<OpponentsSpawner>().CancelSpawing();
		// Stops the tweens of every opponent, this one included, so none keeps sliding in once the
		// hero is hit.
		foreach (var opponent in GameObject.FindObjectsOfType<OpponentController>())
		{
			opponent.transform.DOKill();
			opponent.anim.SetTrigger("t_idle");
		}
	}

	public void Shoot()
	{
		anim.SetTrigger("t_shoot");
	}

	IEnumerator LaserCoroutine()
	{
		muzzleFlashEffect.SetActive(true);
		laserEffect.SetActive(true);

		// The beam tweens to world x 0 over 0.12 s and the wait has the same length, so the sound
		// plays and the beam hides as the tween ends.
		laserEffect.transform.DOMoveX(0, 0.12f);
		yield return new WaitForSeconds(0.12f);
		AudioManager.instance.PlayBlaster();
		laserEffect.SetActive(false);
	}

	public void DestroyOpponent()
	{
		transform.DOKill();

		StartCoroutine(DestroyCoroutine());
	}

	IEnumerator DestroyCoroutine()
	{
		DisableShadow();
		anim.SetTrigger("t_idle");
		transform.DOKill();

		// The colliders stay off for the whole sequence and are only turned back on by
		// DefaultValues.
		foreach (var collider in GetComponents<BoxCollider>())
		{
			collider.enabled = false;
		}

		hitEffect.SetActive(true);

		yield return new WaitForSeconds(0.1f);

		if (slicedController != null)
		{
			slicedController.gameObject.SetActive(true);
		}

		yield return new WaitForSeconds(0.05f);

		hitEffect.SetActive(false);

		// Together with the earlier waits, this puts the reset and deactivation about 3.15 s after
		// the coroutine starts.
		yield return new WaitForSeconds(3);

		OnDespawned();
		gameObject.SetActive(false);
	}

	public void OnSpawned()
	{
		transform.DOLocalMoveX(0, 2);

		defaultValues = false;
	}

	void OnDespawned()
	{
		DefaultValues();
	}

	void DefaultValues()
	{
		if (defaultValues)
			return;
		
		foreach (var collider in GetComponents<BoxCollider>())
		{
			collider.enabled = true;
		}

		hitEffect.SetActive(false);
		if (slicedController != null)
		{
			slicedController.gameObject.SetActive(false);
			slicedController.DefaultValues();
		}

		EnableShadow();
	}

	public IEnumerator Shake(GameObject shakeObject, float shakeSpeed, Vector3 shakeRange, float shakeTime)
	{
		Vector3 shakeStart = shakeObject.transform.position;
		float endTime = Time.time + shakeTime;

		// Each fixed step adds a smooth random offset scaled by the range, then flips the signs of
		// speed and range so the steps alternate direction; the start position is restored at the
		// end.
		while (Time.time < endTime)
		{
			shakeObject.transform.position += Vector3.Scale(SmoothRandom.GetVector3(shakeSpeed--), shakeRange);
			shakeSpeed *= -1;
			shakeRange = new Vector3(shakeRange.x * -1, shakeRange.y * -1, shakeRange.z * -1);
			yield return new WaitForFixedUpdate();
		}

		shakeObject.transform.position = shakeStart;
	}

	public IEnumerator Shake(GameObject shakeObject, float shakeSpeed, Vector3 shakeRange, Vector3 multiplier, float shakeTime)
	{
		Vector3 shakeStart = shakeObject.transform.position;
		float endTime = Time.time + shakeTime;

		while (Time.time < endTime)
		{
			shakeObject.transform.position += Vector3.Scale(SmoothRandom.GetVector3(shakeSpeed--), shakeRange);
			shakeSpeed *= -1;
			// Rather than flipping, this overload scales the range each step: a multiplier of
			// (0.9, 0.9, 0.9) makes it 10% smaller on every step.
			shakeRange = Vector3.Scale(shakeRange, multiplier);
			yield return new WaitForFixedUpdate();
		}

		shakeObject.transform.position = shakeStart;
	}

	void DisplayShadow()
	{
		// With world x 5 and x scale -1, xpos is 5 × 0.2 × -1 = -1.
		float xpos = gameObject.transform.position.x * 0.2f * gameObject.transform.localScale.x;
		shadowWall.transform.localPosition = new Vector3(xpos, -startPosition.y, startPosition.z);
		// With xpos -1 and z 2, atan(-0.5) turns the ground shadow by about -26.6 degrees.
		float x = xpos / shadowWall.transform.localPosition.z;
		float angle = Mathf.Rad2Deg * Mathf.Atan(x);
		shadowGround.transform.localEulerAngles = new Vector3(90, angle, 0);
	}

	void DisableShadow()
	{
		shadowWall.SetActive(false);
		shadowGround.SetActive(false);
	}

	void EnableShadow()
	{
		shadowWall.SetActive(true);
		shadowGround.SetActive(true);
	}
}
