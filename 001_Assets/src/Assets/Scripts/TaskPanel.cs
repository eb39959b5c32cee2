/*
 * Task panel that activates exactly as the base panel does.
 */
using DrabeLia.UI;
using UnityEngine;
using DrabeLia.Core;

public class TaskPanel : BasePanel
{
	#region Public Methods
	public override void Activate()
	{
		base.Activate();
	}
	#endregion

}
