/*
 * Holds the Inspector-assigned references and state flags for a level scene: pause, success,
 * failure, objective, information and tutorial panels, the environment and HUD objects, two player
 * objects, animator buttons and controller, and flags for the timer, item collection, passcode
 * access and enemies killed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class Gameplay1 : MonoBehaviour
{
	/// <summary>
	/// These private fields, like the others here without an access modifier, are not serialized by
	/// Unity, so they are not set in the Inspector.
	/// </summary>
	private GameObject timerText, timer;
	public GameObject PausePanel;
	public GameObject LevelSucessPanel, LevelFailedPanel;
	public GameObject ObjectivePanel;
	public GameObject env;
	public GameObject playerUI;
	public bool instantiateEnvironment;
	public bool objectivePanelOn;
	public GameObject informationPanel;
    public GameObject tutorialPanel;
	public GameObject hudSystem;
	public GameObject CrouchAnimatorButton;
	public GameObject RunAnimatorButton;

	public RuntimeAnimatorController HandsupAnimator;

	Text objectiveText;
	Text cash;
	private bool playerIsDead;
	private bool itemCollected;
	private bool item2Collected;
	GameObject levels;
	GameObject enemies;
	GameObject playerPosition;
	public bool timerIsOn;

	public GameObject player1;
	public GameObject player2;

	GameObject canvas;
	GameObject items;
	public Text CashAmount;

	bool itemIsCollected;
	public bool passcodeAccessed;
	public bool enemiesKilled;
	bool cashText;

	Text completeText;
	Text failText;

	/// <summary>
	/// Position and rotation are both kept as Vector3 values, so the rotation is not stored as a
	/// Quaternion.
	/// </summary>
	Vector3 playerPositionAfterControllerChange;
	Vector3 playerRotationAfterControllerChange;
}
