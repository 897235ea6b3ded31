using UnityEngine;

/// <summary>
/// 相机跟随角色
/// </summary>
public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;
    [SerializeField]
    private Transform target;
    [SerializeField]
    private Vector3 normalOffset = new Vector3(6, 4, -20);
    [SerializeField]
    private Vector3 pursueOffset = new Vector3(4, 4, -24);
    [SerializeField]
    private Vector3 resultOffset = new Vector3(0, 10, -30);
    private CameraMode mode;

    void Awake()
    {
        Instance = this;
    }

    public void ChangeMode(CameraMode mode)
    {
        this.mode = mode;
    }

    void LateUpdate()
    {
        Vector3 offset = normalOffset;
        if (mode == CameraMode.Pursue)
        {
            offset = pursueOffset;
        }
        else if (mode == CameraMode.Result)
        {
            offset = resultOffset;
        }
        transform.position = target.position + offset;
    }
}
