/*
 * Scales a RectTransform's localScale between two vectors over time. It follows the same start,
 * delay, end-handling and completeAction flow as the move transition, but always uses scaled frame
 * time. Start or start fills currentParam_, startTransition sets isRunning_ now or after an Invoke
 * delay, and Update eases each axis through Easing.changeVector3 until an end is reached.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class TransitionScale : BaseTween
{
    private bool isRunning_;

    public Vector3 from;
    public Vector3 to;
    public bool runOnStart = true;
    public float duration = 1f;
    public float delay;
    public TweenType type;
    public EaseType easing;
    public bool oneTime = true;

    private RectTransform transform_;
    private float t_;
    private int dir_ = 1;

    public UnityEvent completeAction;

    public TransitionParams[] transitionParams;

    private TransitionParams currentParam_;

    void Awake()
    {
        transform_ = transform.GetComponent<RectTransform>();
    }

    // Use this for initialization
    void Start()
    {
        if (runOnStart)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
            startTransition();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isRunning_)
            return;

        // Frame time is scaled by Time.timeScale, so a time scale of 0 freezes the animation; with
        // dir_ at -1, t_ runs from the duration down to 0.
        t_ += Time.deltaTime * dir_;

        transform_.localScale = Easing.changeVector3(from, to, t_, currentParam_.duration, currentParam_.easing);

        // Overshoot past either end is replaced by the exact end scale before the type decides
        // whether to stop, restart or reverse.
        if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0f)
        {
            transform_.localScale = (dir_ == 1) ? to : from;
            switch (type)
            {
                // Only Once clears isRunning_, and its listeners are dropped after firing, so a
                // later start does not call them again.
                case TweenType.Once:
                    isRunning_ = false;
                    completeAction.Invoke();
                    completeAction.RemoveAllListeners();
                    break;
                case TweenType.Loop:
                    t_ = (dir_ == 1) ? 0f : currentParam_.duration;
                    transform_.localScale = (dir_ == 1) ? from : to;
                    completeAction.Invoke();
                    break;
                case TweenType.PingPong:
                    t_ = (dir_ == 1) ? currentParam_.duration : 0.0f;
                    dir_ *= -1;
                    completeAction.Invoke();
                    break;
            }
            if (oneTime)
                Destroy(this);
        }

    }

    void delayStart()
    {
        isRunning_ = true;
    }

    void startTransition()
    {
        // A non-positive delay is stored back as 0 and the run starts on this call; otherwise
        // delayStart sets isRunning_ after delay seconds via Invoke.
        if (currentParam_.delay <= 0f)
        {
            currentParam_.delay = 0f;
            isRunning_ = true;
            return;
        }

        Invoke("delayStart", currentParam_.delay);
    }

    public void playForward()
    {
        start(true);
    }

    public void playReverse()
    {
        start(false);
    }

    public void start(bool forward = true, int trIndex = -1)
    {
        // An index of -1, or one at or past the array length, uses the inspector fields; reverse
        // play sets t_ to the duration so the scale runs from to back to from.
        if (trIndex == -1 || trIndex >= transitionParams.Length)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        }
        else
        {
            currentParam_ = transitionParams[trIndex];
        }
        t_ = forward ? 0f : currentParam_.duration;
        dir_ = forward ? 1 : -1;
        startTransition();
    }

    public void resetPositionToBegin()
    {
        transform_.localScale = from;
    }

    public void resetPositionToEnd()
    {
        transform_.localScale = to;
    }
}
