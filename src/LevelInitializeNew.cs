using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Has no behaviour.
/// </summary>
public class LevelInitializeNew : MonoBehaviour
{

  // Use this for initialization
  void Start(){  }
  }
