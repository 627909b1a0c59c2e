/*
 * Moves this object along a WayPoints path by turning toward objectToMoveTowards and stepping
 * forward each frame while follow is set. checkAndChangeNextNode advances the target when within 2
 * units of the current node, stops at the last node, or wraps to node 0 on a circular path. Start
 * clears follow, and setCustomStartNode sets it after choosing the start node by name. setNewPath
 * resets to node 0 but leaves follow off.
 */
using UnityEngine;

public class WayPath : MonoBehaviour
{

    public Transform objectToMoveTowards;
    public WayPoints path;
    public float speed;
    public float turnSpeed;
    public int currentNodeIndex;
    private Transform currentNodeTrasform;
    public bool isCustomStart;

    bool follow = true;
    void Start()
    {
        follow = false;
        Debug.Log("TrainWayPointFollow starts");
        if (isCustomStart)
        {
           setCustomStartNode(objectToMoveTowards.gameObject);
        }
        else
        {
            // Uses the inspector-set index; objectToMoveTowards keeps its inspector value.
            currentNodeTrasform = path.nodes[currentNodeIndex].transform;
        }
    }

    void Update()
    {

        if (follow)
        {
            // The factor is clamped to [0,1]; e.g. turnSpeed 5 at 0.02 s turns a tenth of the
            // remaining angle per frame.
            float rotateLerp = Mathf.Clamp01(turnSpeed * Time.deltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(objectToMoveTowards.position - transform.position), rotateLerp);

            // The step is clamped too, so the object moves at most 1 unit per frame.
            float moveLerp = Mathf.Clamp01(speed * Time.deltaTime);
            transform.position += transform.forward * moveLerp;

            Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
                checkAndChangeNextNode();
            
        }

    }

    void checkAndChangeNextNode()
    {
        // A node counts as reached within 2 units, and the target advances to the next node. The
        // last node of a non-circular path ends the following there.
        if ((transform.position - path.nodes[currentNodeIndex].transform.position).magnitude < 2)
        {
            if (currentNodeIndex == path.nodes.Length - 1)
            {
                follow = false;
                return;
            }
            currentNodeIndex++;
            objectToMoveTowards = path.nodes[currentNodeIndex];

        }

        // This fires whenever the index equals the last one, including right after advancing to
        // it.
        if (path.isCircular && ((path.nodes.Length - 1) == currentNodeIndex))
        {
            currentNodeIndex = 0;
            objectToMoveTowards = path.nodes[currentNodeIndex];
            currentNodeTrasform = path.nodes[currentNodeIndex].transform;
        }
    }
    public void setNewPath(WayPoints path_)
    {
        Debug.Log("setting New Path for" + gameObject.name);
        path = path_;
        currentNodeIndex = 0;
        objectToMoveTowards = path.nodes[currentNodeIndex];
        currentNodeTrasform = path.nodes[currentNodeIndex].transform;
        follow = false;
    }
    public void setCustomStartNode(GameObject customStartNode)
    {
        Debug.Log("setting new path with custom node");
        // Nodes are matched by name. With no match, index and target stay unchanged but following
        // still starts.
        for (int j = 0; j < path.nodes.Length; j++)
        {
            if (customStartNode.name == path.nodes[j].name)
            {
                Debug.Log("---->customNodeIndex:" + j);
                currentNodeIndex = j;
                objectToMoveTowards = path.nodes[j];
                currentNodeTrasform = objectToMoveTowards.transform;
                break;
            }

        }

        follow = true;
    }

}
