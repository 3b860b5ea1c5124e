/*
 * Moves a rocket upward each frame and, when it touches an obstacle, blasts every obstacle within
 * 1.5 units as well as the one it hit. For each blasted obstacle it reads the effect prefab,
 * material and scale from that obstacle's RocketEffect child, spawns the effect under the obstacle
 * parent, and then destroys the obstacle. DestroySnake runs before each obstacle is removed so
 * that a ring of special obstacles keeps valid start and end names. Start must find the obstacle
 * parent before the first collision, and the rocket destroys itself after a single hit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CreateRocket : MonoBehaviour
{
	private void Start()
	{
		// The path is looked up once; the trigger handler searches this object for nearby
		// obstacles and parents every spawned effect under it.
		this.mObstacleParent = GameObject.Find("ThroughSceneCanvas/ThroughParent/ObstacleParent").gameObject;
	}

	private void Update()
	{
		// Only an object named exactly CreateRocket moves; Translate works in local space, so at
		// 60 frames per second it advances about 10 × 1/60 ≈ 0.17 units along its own up axis per
		// frame.
		if (this.mIsMove && base.gameObject.name == "CreateRocket")
		{
			base.transform.Translate(Vector3.up * this.mMoveSpeed * Time.deltaTime);
		}
	}

	private void OnTriggerEnter(Collider collider)
	{
		// Reacts only to colliders tagged Obstacle, and only on an object named exactly
		// CreateRocket.
		if (base.gameObject.name == "CreateRocket" && collider.gameObject.tag == "Obstacle")
		{
			// Stopping movement and disabling the box collider hold the rocket still and stop
			// further trigger calls in the time before Destroy takes effect at the end of the
			// frame.
			this.mIsMove = false;
			GamePool.SpawnPlayAudio_导弹炸的声音(this);
			base.GetComponent<BoxCollider>().enabled = false;
			List<GameObject> nearbyObstacles = new List<GameObject>();
			// The blast centre is the rocket's position at the moment of contact.
			Vector3 position = base.transform.position;
			// With special obstacles enabled, only obstacles under the first SpecialObstaclesType
			// found below the parent are considered; otherwise every Obstacles component under the
			// parent is considered.
			if (GamePref.sInstance.mCreateSpecialObstacles)
			{
				Obstacles[] obstacles = this.mObstacleParent.GetComponentInChildren<SpecialObstaclesType>().GetComponentsInChildren<Obstacles>();
				for (int i = 0; i < obstacles.Length; i++)
				{
					// The comparison is strict: an obstacle 1.2 units away is blasted, but one
					// exactly 1.5 away is not.
					if (Vector3.Distance(position, obstacles[i].gameObject.transform.position) < 1.5f)
					{
						nearbyObstacles.Add(obstacles[i].gameObject);
					}
				}
			}
			else
			{
				Obstacles[] obstacles = this.mObstacleParent.GetComponentsInChildren<Obstacles>();
				for (int i = 0; i < obstacles.Length; i++)
				{
					if (Vector3.Distance(position, obstacles[i].gameObject.transform.position) < 1.5f)
					{
						nearbyObstacles.Add(obstacles[i].gameObject);
					}
				}
			}
			// The obstacle that was hit is handled once, below, even when it lies within the blast.
			nearbyObstacles.Remove((collider.gameObject.GetComponent<Obstacles>() != null) ? collider.gameObject : collider.gameObject.transform.parent.gameObject);
			// Each pass handles the head of the list and then removes it, until the list is empty.
			while (nearbyObstacles != null && nearbyObstacles.Count > 0)
			{
				this.DestroySnake(nearbyObstacles[0]);
				GameObject rocketEffect = nearbyObstacles[0].gameObject.GetComponentInChildren<RocketEffect>().GetRocketEffect();
				Material showMaterial = nearbyObstacles[0].gameObject.GetComponentInChildren<RocketEffect>().GetShowMaterial();
				float rocketEffectScale = nearbyObstacles[0].gameObject.GetComponentInChildren<RocketEffect>().mRocketEffectScale;
				// A missing effect only skips the visuals; the obstacle is still destroyed below.
				if (rocketEffect != null)
				{
					// Layers are written onto the source effect object before it is copied, so the
					// instance inherits the layer of the collider that was hit.
					Transform[] effectTransforms = rocketEffect.GetComponentsInChildren<Transform>();
					for (int i = 0; i < effectTransforms.Length; i++)
					{
						effectTransforms[i].gameObject.layer = collider.gameObject.layer;
					}
					GameObject effect = UnityEngine.Object.Instantiate<GameObject>(rocketEffect);
					effect.transform.parent = this.mObstacleParent.transform;
					// Scale is reset to 1 after reparenting, and then each CandyEffect child is
					// multiplied by the obstacle's mRocketEffectScale; for example, a child at
					// scale 2 with a factor of 0.5 ends at 1.
					effect.transform.localScale = new Vector3(1f, 1f, 1f);
					effect.transform.position = nearbyObstacles[0].gameObject.transform.position;
					CandyEffect[] candyEffects = effect.GetComponentsInChildren<CandyEffect>();
					for (int i = 0; i < candyEffects.Length; i++)
					{
						candyEffects[i].transform.localScale = candyEffects[i].transform.localScale * rocketEffectScale;
					}
					if (showMaterial != null)
					{
						Renderer[] renderers = effect.GetComponentsInChildren<Renderer>();
						for (int i = 0; i < renderers.Length; i++)
						{
							renderers[i].material = showMaterial;
						}
					}
				}
				UnityEngine.Object.Destroy(nearbyObstacles[0].gameObject);
				nearbyObstacles.RemoveAt(0);
			}
			// The hit collider also gets the effect. If it carries Obstacles, it is the obstacle;
			// otherwise its parent is treated as the obstacle.
			if (collider.gameObject.GetComponent<Obstacles>() != null)
			{
				this.DestroySnake(collider.gameObject);
				GameObject rocketEffect = collider.gameObject.GetComponentInChildren<RocketEffect>().GetRocketEffect();
				Material showMaterial = collider.gameObject.GetComponentInChildren<RocketEffect>().GetShowMaterial();
				float rocketEffectScale = collider.gameObject.GetComponentInChildren<RocketEffect>().mRocketEffectScale;
				// As in the list loop, a missing effect only skips the visuals.
				if (rocketEffect != null)
				{
					Transform[] effectTransforms = rocketEffect.GetComponentsInChildren<Transform>();
					for (int i = 0; i < effectTransforms.Length; i++)
					{
						effectTransforms[i].gameObject.layer = collider.gameObject.layer;
					}
					GameObject effect = UnityEngine.Object.Instantiate<GameObject>(rocketEffect);
					effect.transform.parent = this.mObstacleParent.transform;
					effect.transform.localScale = new Vector3(1f, 1f, 1f);
					effect.transform.position = collider.transform.position;
					CandyEffect[] candyEffects = effect.GetComponentsInChildren<CandyEffect>();
					for (int i = 0; i < candyEffects.Length; i++)
					{
						candyEffects[i].transform.localScale = candyEffects[i].transform.localScale * rocketEffectScale;
					}
					if (showMaterial != null)
					{
						Renderer[] renderers = effect.GetComponentsInChildren<Renderer>();
						for (int i = 0; i < renderers.Length; i++)
						{
							renderers[i].material = showMaterial;
						}
					}
				}
				UnityEngine.Object.Destroy(collider.gameObject);
			}
			else
			{
				// In this branch the effect settings come from the parent's RocketEffect, the
				// effect is placed at the parent's position, and DestroySnake is not run.
				GameObject rocketEffect = collider.gameObject.transform.parent.GetComponentInChildren<RocketEffect>().GetRocketEffect();
				Material showMaterial = collider.gameObject.transform.parent.GetComponentInChildren<RocketEffect>().GetShowMaterial();
				float rocketEffectScale = collider.gameObject.transform.parent.GetComponentInChildren<RocketEffect>().mRocketEffectScale;
				if (rocketEffect != null)
				{
					Transform[] effectTransforms = rocketEffect.GetComponentsInChildren<Transform>();
					for (int i = 0; i < effectTransforms.Length; i++)
					{
						effectTransforms[i].gameObject.layer = collider.gameObject.layer;
					}
					GameObject effect = UnityEngine.Object.Instantiate<GameObject>(rocketEffect);
					effect.transform.parent = this.mObstacleParent.transform;
					effect.transform.localScale = new Vector3(1f, 1f, 1f);
					effect.transform.position = collider.gameObject.transform.parent.transform.position;
					CandyEffect[] candyEffects = effect.GetComponentsInChildren<CandyEffect>();
					for (int i = 0; i < candyEffects.Length; i++)
					{
						candyEffects[i].transform.localScale = candyEffects[i].transform.localScale * rocketEffectScale;
					}
					if (showMaterial != null)
					{
						Renderer[] renderers = effect.GetComponentsInChildren<Renderer>();
						for (int i = 0; i < renderers.Length; i++)
						{
							renderers[i].material = showMaterial;
						}
					}
				}
				// Destroying the parent removes the hit collider along with it.
				UnityEngine.Object.Destroy(collider.gameObject.transform.parent.gameObject);
			}
			// One impact uses up the rocket.
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	/// <summary>
	/// Keeps the end markers of a ring of special obstacles valid when one marker is removed.
	/// Removing SingleCircularStart passes that name to the first non-null entry at indices 1 to 12
	/// of the parent's child array; removing SingleCircularEnd scans from 13 down to 1. If that
	/// neighbour already holds the opposite marker, it becomes SingleCircularStartEnd, so one
	/// obstacle is both ends. Other names are left unchanged, and the end scan needs the array to
	/// have at least 14 entries.
	/// </summary>
	private void DestroySnake(GameObject go)
	{
		if (go.name == "SingleCircularStart")
		{
			GameObject[] childObstacles = go.transform.parent.gameObject.GetComponent<SpecialObstaclesType>().getchildObstacles();
			for (int i = 1; i < 13; i++)
			{
				if (childObstacles[i] != null)
				{
					if (childObstacles[i].name == "SingleCircularEnd")
					{
						childObstacles[i].name = "SingleCircularStartEnd";
						break;
					}
					childObstacles[i].name = "SingleCircularStart";
					break;
				}
			}
		}
		if (go.name == "SingleCircularEnd")
		{
			GameObject[] childObstacles = go.transform.parent.gameObject.GetComponent<SpecialObstaclesType>().getchildObstacles();
			for (int i = 13; i > 0; i--)
			{
				if (childObstacles[i] != null)
				{
					if (childObstacles[i].name == "SingleCircularStart")
					{
						childObstacles[i].name = "SingleCircularStartEnd";
						break;
					}
					childObstacles[i].name = "SingleCircularEnd";
					break;
				}
			}
		}
	}

	private GameObject mObstacleParent;

	/// <summary>
	/// Measured in units per second along local up.
	/// </summary>
	private float mMoveSpeed = 10f;

	private bool mIsMove = true;
}
