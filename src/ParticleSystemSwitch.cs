/*
 * Plays a particle burst where a block row is destroyed. Each frame, when
 * BlockInstantiation.destroyed is set, it moves to destroyingRow's height, plays and clears the
 * flag, so each destruction fires once.
 */
using UnityEngine;


[System.Serializable]
public class ParticleSystemSwitch : MonoBehaviour
{
	public ParticleSystem particle;
	
	public virtual void  Start()
	{
		particle.enableEmission = false;
	}
	
	public virtual void  Update()
	{
		if (BlockInstantiation.destroyed == true)
		{
			Vector3 position = transform.position;
			position.y = BlockInstantiation.destroyingRow;
			transform.position= position;
			particle.enableEmission = true;
			particle.Play();
			BlockInstantiation.destroyed = false;
		}
		else
		{
			particle.enableEmission = false;
		}
	}
}
