/*
 * Drives a skill particle effect: it plays timed or looping sound cues alongside the
 * ParticleSystem and can fly the object toward a target. Start reads the cue list and launches a
 * coroutine. Update counts down the loop window and moves the object with an accelerating lerp.
 * SetTarget arms the flight; on arrival the opposing side's sprite Animator gets key 3, and the
 * object can spawn an effect and destroy itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ParticleSoundEffect
{
	public enum AllParticleSoundEffect
	{
		FastExplosion,
		StompExplosion,
		SparkExplosion,
		BladeSwing,
		RapidBladeSwing
	}

	/// <summary>
	/// Seconds to wait before this cue plays; -1 on the first entry switches the whole list to loop
	/// mode.
	/// </summary>
	public float timer;
	public AllParticleSoundEffect soundEffect;
}

public class ParticleController : MonoBehaviour
{
	/// <summary>
	/// Grows by 2 per second while a target is set and scales the lerp factor, so the approach
	/// starts slow and speeds up; SetTarget resets it to 0.
	/// </summary>
	public float forNoLerpTimer;
	public List<ParticleSoundEffect> particleSoundEffects = new List<ParticleSoundEffect>();

	public Transform target;
	public float speed;
	public bool isZeroX;
	public bool isZeroY;
	public bool isZeroZ;
	public bool isNotSetX;
	public bool isNotSetY;
	public bool isNotSetZ;
	public bool isDestroyWhenGetCloseTarget;
	public GameObject destroyPrefab;
	public bool isEnemy;
	/// <summary>
	/// Seconds between repeats in loop mode.
	/// </summary>
	public float loopParticleSoundEffect;
	/// <summary>
	/// Remaining loop time, taken from the ParticleSystem duration in Start and counted down in
	/// Update; loop cues stop once it reaches 0.
	/// </summary>
	public float endLoopParticleSoundEffect;

	void Start()
	{
		if (this.particleSoundEffects.Count > 0)
		{
			// A first timer of -1 selects loop mode and sets its length to the system's duration.
			if (this.particleSoundEffects[0].timer == -1f)
			{
				this.endLoopParticleSoundEffect = GetComponent<ParticleSystem>().main.duration;
			}
			StartCoroutine(this.PlayParticleSoundEffect());
		}
	}

	private IEnumerator PlayParticleSoundEffect()
	{
		int c = 0;
		while (c < this.particleSoundEffects.Count)
		{
			if (this.particleSoundEffects[0].timer != -1f)
			{
				// Each wait starts after the previous cue, so timers of 0.2 and 0.5 play cues at
				// about 0.2 s and 0.7 s.
				yield return new WaitForSeconds(this.particleSoundEffects[c].timer);
			}
			else
			{
				if (!GetComponent<ParticleSystem>().isEmitting || this.endLoopParticleSoundEffect <= 0f)
				{
					yield break;
				}
				// Loop mode never advances c, so entry 0 repeats. With a 3 s duration and 0.5 s
				// spacing, it plays about every half second until the 3 s count runs out or
				// emission stops.
				yield return new WaitForSeconds(this.loopParticleSoundEffect);
			}

			// Ends the sequence if the object was deactivated during the wait.
			if (!gameObject.activeInHierarchy)
			{
				yield break;
			}
			if (this.particleSoundEffects[c].soundEffect == ParticleSoundEffect.AllParticleSoundEffect.FastExplosion)
			{
				// Random.Range with ints excludes the upper bound, so this picks SkillDamage01 or
				// SkillDamage02; SparkExplosion below picks 05 to 09.
				Singleton<GameController>.Instance.PlaySoundEffect("SkillDamage0" + Random.Range(1, 3));
			}
			if (this.particleSoundEffects[c].soundEffect == ParticleSoundEffect.AllParticleSoundEffect.StompExplosion)
			{
				Singleton<GameController>.Instance.PlaySoundEffect("SkillDamage0" + Random.Range(3, 5));
			}
			if (this.particleSoundEffects[c].soundEffect == ParticleSoundEffect.AllParticleSoundEffect.SparkExplosion)
			{
				Singleton<GameController>.Instance.PlaySoundEffect("SkillDamage0" + Random.Range(5, 10));
			}
			if (this.particleSoundEffects[c].soundEffect == ParticleSoundEffect.AllParticleSoundEffect.BladeSwing)
			{
				Singleton<GameController>.Instance.PlaySoundEffect("BladeSwing0" + Random.Range(1, 5));
			}
			if (this.particleSoundEffects[c].soundEffect == ParticleSoundEffect.AllParticleSoundEffect.RapidBladeSwing)
			{
				Singleton<GameController>.Instance.PlaySoundEffect("BladeFastSwing01");
			}
			if (this.particleSoundEffects[0].timer != -1f)
			{
				c++;
			}
			if (this.particleSoundEffects[0].timer == -1f)
			{
				if (!GetComponent<ParticleSystem>().isEmitting || this.endLoopParticleSoundEffect <= 0f)
				{
					yield break;
				}
			}
		}
	}

	void Update()
	{
		if (this.endLoopParticleSoundEffect > 0f)
		{
			this.endLoopParticleSoundEffect -= Time.deltaTime;
		}
		if (this.target != null)
		{
			// For example, at speed 5 and 60 fps, after 0.5 s the factor is about 1/60 * 5 * 1 ≈
			// 0.08 of the remaining distance per frame. Lerp clamps the factor at 1, where the
			// object snaps onto the target.
			this.forNoLerpTimer += Time.deltaTime * 2f;
			Vector3 targetPosition = this.target.position;
			if (this.isNotSetX)
			{
				targetPosition.x = this.transform.position.x;
			}
			if (this.isNotSetY)
			{
				targetPosition.y = this.transform.position.y;
			}
			if (this.isNotSetZ)
			{
				targetPosition.z = this.transform.position.z;
			}
			// The Zero flags are applied after the NotSet ones, so an axis with both set ends at
			// 0.
			if (this.isZeroX)
			{
				targetPosition.x = 0f;
			}
			if (this.isZeroY)
			{
				targetPosition.y = 0f;
			}
			if (this.isZeroZ)
			{
				targetPosition.z = 0f;
			}
			this.transform.position = Vector3.Lerp(this.transform.position, targetPosition, Time.deltaTime * this.speed * this.forNoLerpTimer);
			// Coming within 1 unit clears target so this block runs once, then sets hit key 3 on
			// the side opposite the shooter.
			if (Vector3.Distance(this.transform.position, targetPosition) <= 1f)
			{
				this.target = null;
				if (!this.isEnemy)
				{
					Singleton<GameController>.Instance.enemySpriteAnim.SetInteger("key", 3);
				}
				else
				{
					Singleton<GameController>.Instance.playerSpriteAnim.SetInteger("key", 3);
				}
				if (this.isDestroyWhenGetCloseTarget)
				{
					if (this.destroyPrefab != null)
					{
						// The spawned effect is destroyed after 4 s, separately from this object.
						Destroy(Instantiate<GameObject>(this.destroyPrefab, this.transform.position, Quaternion.identity), 4f);
					}
					Destroy(gameObject);
				}
			}
		}
	}

	public void SetTarget(Transform target, float speed, bool isZeroX, bool isZeroY, bool isZeroZ, bool isNotSetX, bool isNotSetY, bool isNotSetZ, bool isDestroyWhenGetCloseTarget, GameObject destroyPrefab, bool isEnemy)
	{
		this.forNoLerpTimer = 0f;
		this.target = target;
		this.speed = speed;
		this.isZeroX = isZeroX;
		this.isZeroY = isZeroY;
		this.isZeroZ = isZeroZ;
		this.isNotSetX = isNotSetX;
		this.isNotSetY = isNotSetY;
		this.isNotSetZ = isNotSetZ;
		this.isDestroyWhenGetCloseTarget = isDestroyWhenGetCloseTarget;
		// A null prefab keeps the previous one rather than clearing it.
		if (destroyPrefab != null)
		{
			this.destroyPrefab = destroyPrefab;
		}
		this.isEnemy = isEnemy;
	}
}
