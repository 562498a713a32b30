/*
 * Abstract box record holding grade, chance, name and price; subclasses implement an int-returning
 * draw and a core count per Core.Grade.
 */
using UnityEngine;

public abstract class CoreBox
{
    public enum BoxGrade
	{
        Normal, Premium , Play
    }
    public enum CoreTypeCount
    {
        Normal = 12, Epic = 10, Legend = 6
    }
    public BoxGrade boxType;
    public int chance;
    public string name;
    public int price;

    public abstract int DoGetCha();
    public abstract int GetCoreCount(Core.Grade grade);
}
