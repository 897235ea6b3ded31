using UnityEngine;

public class RoadClip : MonoBehaviour
{
    public RoadType roadType;
    public bool moveEnable;
}
