/*
 * Pushes the player each physics step from axis input, or toward a held mouse click, and records
 * the body position every step for ShadowPlayerBehaviour to replay. Recording begins on the first
 * step with input and stops once isAlive is false. From then on, a new shadow spawns every respawn
 * steps.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;
using Random = UnityEngine.Random;

public class PlayerControls : MonoBehaviour
{
    public float speed;
    public int respawn;
    private int _ticks;
    private float _nextRespawn;
    internal List<Vector2> _positions = new();
    public GameObject ShadowPrefab;
    private Transform _transform;
    private Rigidbody2D _rb2d;

    internal bool isAlive = true;

    // Start is called before the first frame update
    private void Start()
    {
        _rb2d = GetComponent<Rigidbody2D>();
    }

    private void FixedUpdate()
    {
        if (!isAlive) return;

        var moveHorizontal = Input.GetAxis("Horizontal");
        var moveVertical = Input.GetAxis("Vertical");

        // Mouse steering applies only without axis input; the offset's length is irrelevant
        // because the force is normalized.
        if (moveHorizontal == 0 && moveVertical == 0 && Input.GetMouseButton(0))
        {
            var pos = Camera.main.ScreenToWorldPoint(Input.mousePosition) -
                      transform.position;
            moveHorizontal = pos.x;
            moveVertical = pos.y;
        }

        if (_positions.Count == 0)
        {
            if (moveHorizontal == 0 && moveVertical == 0) return;
            _nextRespawn = respawn;
        }

        _positions.Add(_rb2d.position);

        _rb2d.AddForce(new Vector2(moveHorizontal, moveVertical).normalized * speed);

        if (_ticks > _nextRespawn)
        {
            var shadow = Instantiate(ShadowPrefab);
            shadow.GetComponent<ShadowPlayerBehaviour>().player = this;
            // With k = _nextRespawn / respawn, k 1 gives weight 1 and an opaque red shadow; k 11
            // gives weight 0.5, adding blue at alpha 0.75.
            var weight = 1f / (1 + ((_nextRespawn / respawn) - 1) / 10f);
            shadow.GetComponent<SpriteRenderer>().color = new Color(1, 0, 1 - weight, (1 + weight) / 2);
            _nextRespawn += respawn;
        }

        _ticks++;
    }
}
