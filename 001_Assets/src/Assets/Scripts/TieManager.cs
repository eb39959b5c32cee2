using UnityEngine;

/// <summary>
/// The ties Ted can collect: whether each one is collected, and whether its "tie found" task has been shown.
/// </summary>
public class TieManager : MonoBehaviour
{
    public static bool tie3_collected, tie3_trigger;
    public static bool tie4_collected, tie4_trigger;
    public static bool tie5_collected, tie5_trigger;
    public static bool tie6_collected, tie6_trigger;
    public static bool bowtie_collected, bowtie_trigger;
    public static bool bowtie2_collected, bowtie2_trigger;
    public static bool bowtie3_collected, bowtie3_trigger;
}
