/// <summary>A door's state; DEFAULT comes first, so a door that nobody set opens.</summary>
public enum DOOR_STATE
{
    DEFAULT,
    CLOSED,
    KEYDOOR
}

/// <summary>The Animator's State integer takes these values.</summary>
public enum ANIMATION_STATES
{
    IDLE,
    WALK,
    RUN
}

/// <summary>The player's Animator triggers, by name.</summary>
public enum PLAYER_ANIMATION_TRIGGERS
{
    EnterPassword
}

public enum TweenType
{
    Once,
    Loop,
    PingPong
}

public enum EaseType
{
    Linear,
    EaseInQuad,
    EaseOutQuad
}

public enum MovementType
{
    MoveInX,
    Scale
}
