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
			int blockDestoryPointy = BlockInstantiation.destoyingRow;
			Vector3 tempRandom = transform.position;
			tempRandom.y = blockDestoryPointy;
			transform.position= tempRandom;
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
