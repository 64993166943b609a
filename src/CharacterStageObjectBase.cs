/*
 * Each frame sets this object's z to its y times 0.01, so a y of 250 gives a z of 2.5.
 */
using UnityEngine;

public class CharacterStageObjectBase : BaseMouseOverObject
{
	private Transform mRenderTrans;

	private void Start()
	{
		mRenderTrans = base.transform;
	}

	private void Update()
	{
		mRenderTrans.position = new Vector3(mRenderTrans.position.x, mRenderTrans.position.y, mRenderTrans.position.y * 0.01f);
	}
}
