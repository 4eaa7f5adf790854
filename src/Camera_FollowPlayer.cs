/*
 * Orbits the camera around targetPos. Each LateUpdate turns a one-finger drag (or a left-mouse
 * drag when _isTouch is false) into yaw and pitch velocities, adds them to the stored angles,
 * clamps pitch, and decays the velocities so a released drag coasts to a stop. Distance comes from
 * a two-finger pinch in Zoom or from the scroll wheel, held between distanceMin and distanceMax.
 * The camera is then placed that far back from targetPos along its new rotation.
 * IsPointerOverUIObject gates both input paths so that drags over UI leave the camera alone.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using com.bribevex.Common;

public class Camera_FollowPlayer : MonoBehaviour
{
    //相机距离
    public float distance = 6.0f;
    //角色位置
    public Vector3 targetPos;
    //旋转速度
    private float xSpeed = 0.5f;
    private float ySpeed = 0.5f;
    //旋转的范围
    public float yMinLimit = 5f;
    public float yMaxLimit = 85f;

    public float distanceMin = 5.0f;//相机最小位置
    public float distanceMax = 8.0f;//相机最大位置
    // /*********************惯性滚动的控制量***************************/  
    public float rotationYAxis = 0.0f;
    public float rotationXAxis = 0.0f;

    /// <summary>
    /// Per-frame angle increments in degrees. Input adds to them and LateUpdate decays them toward
    /// zero, which gives rotation its inertia.
    /// </summary>
    public float velocityX = 0.0f;
    public float velocityY = 0.0f;

    /// <summary>
    /// Start sets this to true, so the touch path runs unless something sets it false. False
    /// selects the mouse and scroll-wheel path.
    /// </summary>
    public bool _isTouch = false;
    private float roteSpeed = 0f;
    //zoom
    private Vector2 oldPosition1;
    private Vector2 oldPosition2;
    //镜头缩放中
    private bool _isDistanceAnim = false;
    private float _msgDistance = 0;

    //自动旋转
    private bool _isAutoRote = false;
    //鼠标位置
    private Vector3 _mousePos;
    //正在拖动当中
    private bool _moveMouse = false;
    private float zoomDelta = 0;
    private List<RaycastResult> results;
    private PointerEventData eventDataCurrentPosition;
    private Touch _touch;
    float smoothTime = 0.1f;
    private void Start()
    {
        Vector3 euler = transform.eulerAngles; euler.x = 90;
        rotationYAxis = euler.y;
        rotationXAxis = euler.x;
        _isTouch = true;
        // Init reads both angles again from the transform, so LateUpdate starts from the
        // transform's current Euler x and y.
        Init();
    }

    private void Init()
    {
        //速度设置为0
        velocityX = 0f;
        velocityY = 0f;

        //初始角度
        rotationYAxis = transform.rotation.eulerAngles.x;
        rotationXAxis = transform.rotation.eulerAngles.y;
        // With the default distanceMin of 5 this is 0.5, a factor in touch drag sensitivity.
        roteSpeed = distanceMin * 0.1f;
    }

    void LateUpdate()
    {
        if (_isTouch)
        {
            if(Input.touchCount == 1 && IsPointerOverUIObject() == false)
            {
                //获得触摸状态信息
				_touch = Input.GetTouch(0);
				if (_touch.phase == TouchPhase.Began)
				{
                    _mousePos = _touch.position;
                    _isAutoRote = false;
				}

                // The offset from the touch-down point is only logged and does not affect
                // rotation.
                if (_touch.phase == TouchPhase.Moved)
                {
                    var offset = Vector3.Distance(_touch.position, _mousePos);
                    if(offset > 50)
                    {
                        Debug.Log(offset);
                    }
                }

				//获取手指在屏幕上的增量位置(delta为增量的意思)，把它赋值给x和y，这样让y=x+增量位置
				velocityX += xSpeed * _touch.deltaPosition.x * roteSpeed * 0.1f;
				velocityY -= ySpeed * _touch.deltaPosition.y * roteSpeed * 0.1f;
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                _isAutoRote = false;
                _mousePos = Input.mousePosition;
                _moveMouse = false;
            }

            if (Input.GetMouseButtonUp(0))
            {
                _moveMouse = false;
            }
            if (Input.GetMouseButton(0) && !IsPointerOverUIObject())
            {
                // Mouse sensitivity scales with distance. At distance 6, one axis unit adds 0.5 *
                // 6 * 0.3 = 0.9 degrees.
                velocityX += xSpeed * Input.GetAxis("Mouse X") * distance * 0.3f;
                velocityY -= ySpeed * Input.GetAxis("Mouse Y") * distance * 0.3f;

                //记录为滑动中
                if (Vector3.Distance(_mousePos, Input.mousePosition) > 10 && _moveMouse == false)
                {
                    _moveMouse = true;
                }
            }
        }

        //实时更新旋转量  
        rotationXAxis += velocityX;
        rotationYAxis += velocityY;

        // This keeps the pitch within yMinLimit..yMaxLimit (5..85 by default), so the camera stays
        // above the target and never flips over the top.
        rotationYAxis = ClampAngle(rotationYAxis, yMinLimit, yMaxLimit);
        //根据鼠标拖动或此时中速度计算当前的旋转四元素  
        Quaternion rotation = Quaternion.Euler(rotationYAxis , rotationXAxis, 0);

        transform.rotation = rotation;

        //恢复惯性参数  
        velocityX = Mathf.Lerp(velocityX, 0, smoothTime );
        velocityY = Mathf.Lerp(velocityY, 0, smoothTime );


        //相机缩放  
        if(_isTouch)
        {
            if (IsPointerOverUIObject() == false)
            {
                Zoom();
            }
            
        }
        else
        {
            if (IsPointerOverUIObject()==false && _isDistanceAnim == false)
            {
                // One unit of scroll axis moves the camera by distanceMax - distanceMin (3 by
                // default) before clamping. This is skipped while _isDistanceAnim is true.
                distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel")
                    * (distanceMax - distanceMin), distanceMin, distanceMax);
            }
        }

        Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);

        // The camera sits distance units back along its own rotated -Z from targetPos, so its
        // forward axis points at targetPos.
        Vector3 position = rotation * negDistance + targetPos;
        transform.position = position;
    }

    /// <summary>
    /// Raycasts every UI element under Input.mousePosition, but only the topmost hit decides,
    /// because the loop returns on its first pass. A hit tagged "TouchUI" gives false, so input
    /// passes through to the camera; any other hit gives true; no hits gives false.
    /// </summary>
    bool IsPointerOverUIObject()
    {
        eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        if(results.Count>0)
        {
            for (int i = 0; i < results.Count; i++)
            {
                if (results[i].gameObject.tag == "TouchUI")
                {
                    return false;
                }
                return true;
            }
        }
    
        return false;
    }

    /// <summary>
    /// 缩放
    /// </summary>
    void Zoom()
    {
        // Pinch zoom needs two fingers, with at least one of them moving this frame.
        if (Input.touchCount < 2)
        {
            return;
        }
        Touch touch = Input.GetTouch(0);
        if (touch.phase != TouchPhase.Moved)
        {
            touch = Input.GetTouch(1);
            if (touch.phase != TouchPhase.Moved)
            {
                return;
            }
        }

        touch = Input.GetTouch(0);
        Vector2 newP1 = touch.position;
        touch = Input.GetTouch(1);
        Vector2 newP2 = touch.position;

        Vector2 svN = newP1 - newP2;
        float M2 = svN.magnitude;

        Vector2 tempN = svN;
        touch = Input.GetTouch(0);
        Vector2 p1 = touch.deltaPosition;
        touch = Input.GetTouch(1);
        Vector2 p2 = touch.deltaPosition;
        // Subtracting the difference of the two deltas from the current separation recovers last
        // frame's separation. M1 is therefore the old finger distance and M2 the new one.
        Vector2 oldP = tempN - (p1 - p2);
        float M1 = oldP.magnitude;
        float scale = com.bribevex.Common.MathUtils.SafeDivideFloat(M1, M2);

        // For example, if the fingers spread from 100 to 200 pixels, scale is 0.5 and -ln(0.5) *
        // 1.25 ≈ 0.87, so distance drops by 0.87 * 3 ≈ 2.6 and the camera moves closer. Pinching
        // in flips the sign. Using the log makes equal ratios give equal steps.
        zoomDelta = -Mathf.Log(scale) * 1.25f;
        distance = Mathf.Clamp(distance - zoomDelta * (distanceMax - distanceMin), distanceMin, distanceMax);
    }

    /// <summary>
    /// Wraps the angle once by MathUtils.CircleDegree when it lies beyond plus or minus that value,
    /// then clamps it. Only a single wrap is applied.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -MathUtils.CircleDegree)
            angle += MathUtils.CircleDegree;
        if (angle > MathUtils.CircleDegree)
            angle -= MathUtils.CircleDegree;
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Returns true only when the new two-point distance exceeds the old one, meaning the fingers
    /// are spreading. Equal distances count as not enlarging.
    /// </summary>
    private bool isEnlarge(Vector2 oP1,Vector2 oP2, Vector2 nP1,Vector2 nP2)
    {
        //函数传入上一次触摸两点的位置与本次触摸两点的位置计算出用户的手势
        float leng1 = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
        float leng2 = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));
        if (leng1 < leng2)
        {
            //放大手势
            return true;
        }
        else
        {
            //缩小手势
            return false;
        }
    }

}
