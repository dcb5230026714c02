/*
 * Replays the player's recorded positions one per physics step, starting from the first. If the
 * shadow ends up more than 0.2 units from the previous step's target, it has been blocked. The
 * player then dies, a death effect spawns under the shadow, and the level reloads after two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ShadowPlayerBehaviour : MonoBehaviour
{
    internal PlayerControls player;
    private Rigidbody2D _rb2d;
    private int _ticks;
    public GameObject onDeath;

    // Start is called before the first frame update
    private void Start()
    {
        _rb2d = GetComponent<Rigidbody2D>();
        _rb2d.position = player._positions[0];
        _ticks++;
    }

    private void FixedUpdate()
    {
        // After death the index stops advancing, so each shadow keeps its current target and no
        // further checks run.
        if (!player.isAlive)
        {
            _rb2d.MovePosition(player._positions[_ticks]);
            return;
        }
        if (_ticks > 0 && (_rb2d.position - player._positions[_ticks - 1]).magnitude > 0.2)
        {
            player.isAlive = false;
            Instantiate(onDeath, gameObject.transform);
            StartCoroutine(ReloadLevel());
        }
        _rb2d.MovePosition(player._positions[_ticks]);
        _ticks++;
    }

    private IEnumerator ReloadLevel()
    {
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
