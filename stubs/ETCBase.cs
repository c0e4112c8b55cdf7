// Replacement of the touch-controls package's base class: the fields its wrap reads and writes,
// anchoring of the control on the screen, and the camera that follows a target.
using UnityEngine;

public class ETCBase : MonoBehaviour
{
    public enum CameraMode { Follow, SmoothFollow }
    public enum CameraTargetMode { UserDefined, LinkOnTag }
    public enum DPadAxis { Two_Axis, Four_Axis }
    public enum RectAnchor { UserDefined, BottomLeft, BottomCenter, BottomRight, CenterLeft, Center, CenterRight, TopLeft, TopCenter, TopRight }

    public bool isUnregisterAtDisable;
    public bool enableCamera;
    public CameraMode cameraMode;
    public string camTargetTag = "Player";
    public bool autoLinkTagCam = true;
    public string autoCamTag = "MainCamera";
    public Transform cameraTransform;
    public CameraTargetMode cameraTargetMode;
    public bool enableWallDetection;
    public LayerMask wallLayer;
    public Transform cameraLookAt;
    public Vector3 followOffset = new Vector3(0, 6, -6);
    public float followDistance = 10;
    public float followHeight = 5;
    public float followRotationDamping = 5;
    public float followHeightDamping = 5;
    public int pointId = -1;
    public bool enableKeySimulation;
    public bool allowSimulationStandalone;
    public bool visibleOnStandalone = true;
    public DPadAxis dPadAxisCount;
    public bool useFixedUpdate;
    public bool isOnDrag;
    public bool isSwipeIn;
    public bool isSwipeOut;
    public bool showPSInspector;
    public bool showSpriteInspector;
    public bool showEventInspector;
    public bool showBehaviourInspector;
    public bool showAxesInspector;
    public bool showTouchEventInspector;
    public bool showDownEventInspector;
    public bool showPressEventInspector;
    public bool showCameraInspector;
    public RectAnchor anchor;
    public Vector2 anchorOffet;
    public bool visible = true;
    public bool activated = true;

    public virtual void Start() { SetAnchorPosition(); }

    public virtual void OnEnable() { SetAnchorPosition(); }

    public virtual void Update() { if (!useFixedUpdate && enableCamera) CameraUpdate(); }

    public virtual void FixedUpdate() { if (useFixedUpdate && enableCamera) CameraUpdate(); }

    public virtual void LateUpdate() { }

    /// <summary>Places the control's rect at its anchor on the screen, moved inwards by anchorOffet.</summary>
    public void SetAnchorPosition()
    {
        RectTransform rt = GetComponent<RectTransform>();
        if (anchor == RectAnchor.UserDefined || rt == null) return;
        int column = ((int)anchor - 1) % 3, row = ((int)anchor - 1) / 3;
        Vector2 size = rt.sizeDelta;
        float x = column == 0 ? size.x * rt.pivot.x + anchorOffet.x
            : column == 1 ? Screen.width / 2f + (rt.pivot.x - 0.5f) * size.x + anchorOffet.x
            : Screen.width - size.x * (1 - rt.pivot.x) - anchorOffet.x;
        float y = row == 0 ? size.y * rt.pivot.y + anchorOffet.y
            : row == 1 ? Screen.height / 2f + (rt.pivot.y - 0.5f) * size.y + anchorOffet.y
            : Screen.height - size.y * (1 - rt.pivot.y) - anchorOffet.y;
        rt.position = new Vector3(x, y, rt.position.z);
    }

    void CameraUpdate()
    {
        if (cameraTransform == null || cameraLookAt == null) return;
        if (cameraMode == CameraMode.Follow)
        {
            cameraTransform.position = cameraLookAt.position + followOffset;
        }
        else
        {
            float angle = Mathf.LerpAngle(cameraTransform.eulerAngles.y, cameraLookAt.eulerAngles.y, followRotationDamping * Time.deltaTime);
            float height = Mathf.Lerp(cameraTransform.position.y, cameraLookAt.position.y + followHeight, followHeightDamping * Time.deltaTime);
            Vector3 behind = new Vector3(Mathf.Sin(angle * Mathf.Deg2Rad), 0, Mathf.Cos(angle * Mathf.Deg2Rad)) * followDistance;
            Vector3 position = cameraLookAt.position - behind;
            cameraTransform.position = new Vector3(position.x, height, position.z);
        }
        cameraTransform.LookAt(cameraLookAt);
    }
}
