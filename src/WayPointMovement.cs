using UnityEngine;

/// <summary>
/// A guard's walk: while enabled, it walks its way points in a loop at its speed. Distract sends it
/// to a position instead.
/// </summary>
public class WayPointMovement : MonoBehaviour
{
    [SerializeField]
    Transform[] wayPoints;
    [SerializeField]
    float speed = 2;

    int currentWayPoint;
    bool isDistracted;
    Vector3 distractPosition;

    void Update()
    {
        Vector3 target = isDistracted ? distractPosition : wayPoints[currentWayPoint].position;
        transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        if (!isDistracted && transform.position == target)
        {
            currentWayPoint = (currentWayPoint + 1) % wayPoints.Length;
        }
    }

    public void Distract(Vector3 position)
    {
        distractPosition = position;
        isDistracted = true;
    }
}
