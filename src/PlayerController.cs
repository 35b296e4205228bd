/*
 * Drives the player. Space makes it jump, and the animation switches between Jump, Walk and Die.
 * Touching an Enemy-tagged collider shows the game-over text through DirectorController and
 * freezes time. It then reloads GameScene loadDelay real seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class PlayerController : MonoBehaviour
{
    
    private Rigidbody2D rigid2D;            //從Unity上面取得來的2dRigidbody
    public float jumpFore = 360f;           //設定跳躍力道
    public float loadDelay = 2f;           //設定遊戲GG的delay

    private float restartTime;              //遊戲GG後重新載入的時間
    private bool isGameOver = false;        //遊戲GG判定
    private GameObject directorController;  //從Unity上面取得的Director控制器
    private Animator animator;
    bool walk = false;





    void Start()
    {
        rigid2D = GetComponent<Rigidbody2D>();
        // The object named DirectorController must exist when this runs, because the collision
        // handler uses this reference.
        directorController = GameObject.Find("DirectorController");
        animator = GetComponent<Animator>();

    }

    void Update()
    {
        //判定能不能跳躍
        if (Input.GetKeyDown(KeyCode.Space) && rigid2D.velocity.y == 0)
        {
            //跳躍
            rigid2D.AddForce(transform.up * jumpFore);
            //關閉walk且切換狀態機到Jump
            animator.Play("Jump");
            walk = false;
        }
        else if (!walk && transform.position.y < 0.01f) {
            animator.Play("Walk");
            walk = true;
        }
        //遊戲GG後判定時間有沒有到 到了就reload
        if (isGameOver && Time.realtimeSinceStartup >= restartTime)
        {
            // timeScale is not reset by a scene load, so it is restored here before reloading.
            Time.timeScale = 1f;
            SceneManager.LoadScene("GameScene");
        }

    }

    /// <summary>
    /// 當玩家碰到跟tag有掛敵人的Object
    /// 時間暫停，loadDelay秒後重新載入
    /// </summary>
    /// <param name="collision"></param>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Enemy"))
        {
            // realtimeSinceStartup ignores timeScale, so the countdown still runs while frozen: a
            // hit at 10.0 s with loadDelay 2 reloads at 12.0 s.
            restartTime = Time.realtimeSinceStartup + loadDelay;
            directorController.GetComponent<DirectorController>().GameOver();
            isGameOver = true;
            animator.Play("Die");
            Time.timeScale = 0f;
            
        }
    }
}
