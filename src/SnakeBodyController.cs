/*
 * Makes one body segment trail the object ahead of it; segments are identified by their numeric
 * GameObject name. Start chooses the skin, and then Init picks the followed object and the
 * spacing. Each frame while the scene moves, a segment that lags too far behind turns toward its
 * target and steps forward. Its first such move reveals the segment, and when the last segment is
 * revealed, the exit door opens a second later.
 */
using System.Collections.Generic;
using RENLAVO;
using DG.Tweening;
using UnityEngine;

public class SnakeBodyController : MonoBehaviour
{
	private void Start()
	{
		this.mSnakeController = base.transform.parent.GetComponentInChildren<SnakeController>();
		this.ShowSnakeType(null);
		this.Init();
	}

	private void Update()
	{
		// For example, with a spacing of 0.5 the segment moves only once the gap exceeds 0.6.
		if (this.mThroughSceneAI.GetComponent<ThroughSceneAI>().mIsMoveForThroghScene && Vector2.Distance(this.mFollowGameObject.transform.position, base.transform.position) > this.mMaxDis * 1.2f)
		{
			if (!this.mIsShow)
			{
				int bodyIndex = int.Parse(base.name);
				// Only the last segment, at index mSnakeBodyCount - 1, enables the door's collider
				// and trigger, after a 1 second delay.
				if (bodyIndex == GamePref.sInstance.mSnakeBodyCount - 1)
				{
					_DDDelayExtention.DelayCall(this, 1f, delegate()
					{
						this.mThroughSceneAI.GetComponent<ThroughSceneAI>().GetShowDoor().GetComponent<SphereCollider>().enabled = true;
						this.mThroughSceneAI.GetComponent<ThroughSceneAI>().GetShowDoor().GetComponent<ThrounghDoorController>().SetIsUseTrigger(true);
					});
				}
				base.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				int index = int.Parse(base.gameObject.name);
				// Segments 0 and 1 keep their colliders off.
				if (index > 1)
				{
					base.GetComponent<SphereCollider>().enabled = true;
				}
				this.mIsShow = true;
			}
			this.TurnTo();
			base.transform.Translate(Vector3.up * Time.deltaTime * this.mThroughSceneAI.GetComponent<ThroughSceneAI>().mThroughSceneSnakeMoveSpeed);
		}
	}

	private void Init()
	{
		List<float> snakeDis = this.mSnakeController.GetSnakeDis();
		List<float> distances = new List<float>();
		int count = snakeDis.Count;
		List<GameObject> snakeBody = base.transform.parent.GetComponent<SnakeParent>().GetSnakeBody();
		for (int i = 0; i < snakeDis.Count; i++)
		{
			distances.Add(snakeDis[i]);
		}
		if (base.name == "0")
		{
			// Segment 0 follows the head; every other segment n follows body entry n - 1.
			this.mFollowGameObject = this.mSnakeController.gameObject;
			this.mMaxDis = distances[0];
		}
		else
		{
			int index = int.Parse(base.gameObject.name);
			// Indices past the end of the distance list reuse its last entry; with 3 distances,
			// segment 5 uses the third one.
			if (index > count - 1)
			{
				this.mMaxDis = distances[count - 1];
			}
			else
			{
				this.mMaxDis = distances[index];
			}
			this.mFollowGameObject = snakeBody[index - 1];
		}
	}

	public GameObject[] GetSnakeSkins()
	{
		return this.mSnakeSkins;
	}

	public GameObject GetShowSnakeSkins()
	{
		return this.mShowSnakeSkins;
	}

	public void BackAnimation()
	{
		_DDDelayExtention.DelayCall(this, 0.1f, delegate
		{
			this.mShowSnakeSkins.transform.DOLocalMoveZ(-20f, 0.1f, false);
		});
	}

	public void ShowSnakeType(object data)
	{
		for (int i = 0; i < this.mSnakeSkins.Length; i++)
		{
			this.mSnakeSkins[i].SetActive(false);
		}
		// mSkinIndex is 1-based, so an index of 1 shows mSnakeSkins[0].
		this.mSnakeSkins[GamePref.sInstance.mSkinIndex - 1].SetActive(true);
		this.mShowSnakeSkins = this.mSnakeSkins[GamePref.sInstance.mSkinIndex - 1];
	}

	private void TurnTo()
	{
		Vector3 offset = this.mFollowGameObject.transform.localPosition - base.transform.localPosition;
		// Atan2(x, y) measures the angle from the +Y axis, and negating it for z makes local up
		// point at the target; for example, a target directly to the right gives 90° and a -90°
		// turn.
		float angle = Mathf.Atan2(offset.x, offset.y) * Mathf.Rad2Deg;
		base.transform.rotation = Quaternion.Euler(0f, 0f, -angle);
	}

	private SnakeController mSnakeController;

	private float mMaxDis;

	private GameObject mFollowGameObject;

	[SerializeField]
	private GameObject[] mSnakeSkins;

	private GameObject mShowSnakeSkins;

	public bool mIsShow;

	[SerializeField]
	private GameObject mThroughSceneAI;
}
