/*
 * Options screen panel whose activation is the base panel behaviour alone.
 */
using DrabeLia.UI;
using UnityEngine;
using DrabeLia.Core;

public class OptionScreenManager : BasePanel
{
    #region Public Methods
    public override void Activate()
    {
        base.Activate();
    }
    #endregion

}
