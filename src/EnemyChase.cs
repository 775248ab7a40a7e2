using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// While enabled, sends its object's NavMeshAgent toward the player, the main camera, every frame.
/// </summary>
public class EnemyChase : MonoBehaviour
{
    void Update()
    {
        GetComponent<NavMeshAgent>().SetDestination(Camera.main.transform.position);
    }
}
