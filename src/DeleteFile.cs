/*
 * Declares an empty component with no fields or behaviour.
 */
using BayatGames.SaveGamePro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class DeleteFile : MonoBehaviour
{
}
