/*
 * Loads, resets and saves SP through SpManager.
 */
using UnityEngine;

public class SpCommand
{
    public void LoadData (int index)
    {
        int result = -1;
        // A negative stored value is ignored, leaving the manager's current SP as it is; the
        // assignment inside the test reuses result for both keys.
        if ((result = DataLoader.LoadToInt (DataLoader.PlayDataKey.CurrentSp.ToString ())) >= 0)
        {
            SpManager.instance.SetCurrentSp (result);
        }
        if ((result = DataLoader.LoadToInt (DataLoader.PlayDataKey.FullSp.ToString ())) >= 0)
        {
            SpManager.instance.SetFullSp (result);
        }

        SetDataToUI (index);
    }

    public void Reset (int index)
    {
        // Reset saves straight away, unlike the stat commands.
        SpManager.instance.ResetSp ();
        SetDataToUI (index);
        SetData ();
    }

    public void SetData ()
    {
        SpManager.instance.SaveDataToLocal ();
    }

    public void SetDataToUI (int index)
    {
    }
}
