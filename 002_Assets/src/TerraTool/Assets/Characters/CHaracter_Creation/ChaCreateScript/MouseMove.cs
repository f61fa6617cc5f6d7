/*
 * Drives the player on the character screen. Each frame it reads RaceType and ClassType from
 * PlayerPrefs and shows only that race's sprite holder. It picks the down- or up-facing idle
 * sprite for the class and flips the sprite when facing left. Facing comes from the mouse's world
 * position relative to Player. While the left button is held, the rigidbody moves toward the
 * mouse, with speed capped per axis; releasing the button stops it.
 */
using UnityEngine;

public class MouseMove : MonoBehaviour
{
    /// <summary>
    /// Passed as z to ScreenToWorldPoint, the distance in front of the camera at which the mouse
    /// point is placed.
    /// </summary>
    float distanceFromCamera = 10f;
    public Transform Player;
    public float attkDist = 1;

    public SpriteRenderer PlySprite;
    public GameObject[] AllPlySpritesHolder;

    //Race 0
    public Sprite[] HBM_DidleSprites;
    public Sprite[] HBM_UidleSprites;

    //Race 1
    public Sprite[] TF_DidleSprites;
    public Sprite[] TF_UidleSprites;

    //Race 2
    public Sprite[] DF_DidleSprites;
    public Sprite[] DF_UidleSprites;

    //Race 3
    public Sprite[] UFGF_DidleSprites;
    public Sprite[] UFGF_UidleSprites;

    //Race 4
    public Sprite[] AM_DidleSprites;
    public Sprite[] AM_UidleSprites;

    //Race 5
    public Sprite[] HAF_DidleSprites;
    public Sprite[] HAF_UidleSprites;

    //Race 6
    public Sprite[] GF_DidleSprites;
    public Sprite[] GF_UidleSprites;

    public bool facingLeft;
    public bool facingUp;

    /// <summary>
    /// Mouse offset from Player on each axis, recomputed every frame.
    /// </summary>
    float X_indifference;
    float Y_indifference;

    Vector3 pos;

    public GameObject currentEnemyr;
    public float dist;
    public float speed = 20f;
    public bool attking;

    public int ClassType;
    public int RaceType;



    public float Timer;
    public float maxTimer = 2f;

    public Vector2 vectorToTarget;
    public Rigidbody2D rigi;

    public float constantSpeed = 5;
    public Vector2 velocity;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GetInt returns 0 for a missing key, so race 0 and class 0 are used until these are
        // stored.
        RaceType = PlayerPrefs.GetInt("RaceType");
        ClassType = PlayerPrefs.GetInt("ClassType");

        // RaceType indexes AllPlySpritesHolder, so holders must be ordered by the race numbers 0
        // to 6 used below.
        for (int i = 0; i < AllPlySpritesHolder.Length; i++)
        {
            if (i != RaceType)
            {
                AllPlySpritesHolder[i].SetActive(false);
            }
        }
        AllPlySpritesHolder[RaceType].SetActive(true);
        PlySprite = AllPlySpritesHolder[RaceType].GetComponent<SpriteRenderer>();

        PlySprite.flipX = facingLeft;

        // While attking is true neither block runs and the current sprite is kept.
        if (facingUp == false && attking == false)
        {
            // ClassType indexes each race's sprite array, so every array needs an entry per class;
            // a RaceType outside 0 to 6 sets no sprite.
            if (RaceType == 0)
            {
                PlySprite.sprite = HBM_DidleSprites[ClassType];
            }

            if (RaceType == 1)
            {
                PlySprite.sprite = TF_DidleSprites[ClassType];
            }

            if (RaceType == 2)
            {
                PlySprite.sprite = DF_DidleSprites[ClassType];
            }

            if (RaceType == 3)
            {
                PlySprite.sprite = UFGF_DidleSprites[ClassType];
            }

            if (RaceType == 4)
            {
                PlySprite.sprite = AM_DidleSprites[ClassType];
            }

            if (RaceType == 5)
            {
                PlySprite.sprite = HAF_DidleSprites[ClassType];
            }

            if (RaceType == 6)
            {
                PlySprite.sprite = GF_DidleSprites[ClassType];
            }
        }

        if (facingUp == true && attking == false)
        {
            if (RaceType == 0)
            {
                PlySprite.sprite = HBM_UidleSprites[ClassType];
            }

            if (RaceType == 1)
            {
                PlySprite.sprite = TF_UidleSprites[ClassType];
            }

            if (RaceType == 2)
            {
                PlySprite.sprite = DF_UidleSprites[ClassType];
            }

            if (RaceType == 3)
            {
                PlySprite.sprite = UFGF_UidleSprites[ClassType];
            }

            if (RaceType == 4)
            {
                PlySprite.sprite = AM_UidleSprites[ClassType];
            }

            if (RaceType == 5)
            {
                PlySprite.sprite = HAF_UidleSprites[ClassType];
            }

            if (RaceType == 6)
            {
                PlySprite.sprite = GF_UidleSprites[ClassType];
            }
        }

        pos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, distanceFromCamera);
        pos = Camera.main.ScreenToWorldPoint(pos);


        X_indifference = pos.x - Player.position.x;
        Y_indifference = pos.y - Player.position.y;


        // When the mouse x equals the player's x exactly, neither test passes and the previous
        // facing is kept; the same holds for y.
        if (Player.position.x < pos.x)
        {
            facingLeft = false;
        }

        if (Player.position.x > pos.x)
        {
            facingLeft = true;
        }

        if (Player.position.y < pos.y)
        {
            facingUp = true;
        }

        if (Player.position.y > pos.y)
        {
            facingUp = false;
        }

        if (Input.GetMouseButton(0))
        {

            // The offset is taken from this object's position, not Player's; assigning to the
            // Vector2 drops z.
            vectorToTarget = pos - transform.position;
            // With speed 20 and a fixedDeltaTime of 0.02 this is 0.4 times the offset, so a target
            // 5 units away gives 2 units per second.
            rigi.velocity = vectorToTarget * speed * Time.fixedDeltaTime;

            velocity = rigi.velocity;

            // Each axis is clamped to ±constantSpeed on its own, so diagonal speed can reach about
            // 7.07 (5√2) with the default 5.
            if (velocity.x < -constantSpeed)
            {
                velocity.x = -constantSpeed;
                rigi.velocity = velocity;
            }

            if (velocity.y < -constantSpeed)
            {
                velocity.y = -constantSpeed;
                rigi.velocity = velocity;
            }

            if (velocity.x > constantSpeed)
            {
                velocity.x = constantSpeed;
                rigi.velocity = velocity;
            }

            if (velocity.y > constantSpeed)
            {
                velocity.y = constantSpeed;
                rigi.velocity = velocity;
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Zeroing on release stops the body at once instead of letting it drift.
            rigi.velocity = new Vector2(0, 0);
        }
    }
    void currentEnemy(GameObject enemy)
    {
        currentEnemyr = enemy;
    }
}
