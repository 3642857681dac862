// Enemies, their waves and the turrets, built as their scenes hold them.
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class EnemigosTests
{
    /// <summary>
    /// The tagged player sits at the origin, so each position set on the enemy below is also its
    /// distance to the player.
    /// </summary>
    readonly GameObject m_player;

    public EnemigosTests()
    {
        // xUnit makes a new instance for every fact, so this reset and a fresh player come before
        // each test.
        Engine.Reset();
        m_player = new GameObject("Player", typeof(SphereCollider)) { tag = "Player" };
    }

    /// <summary>
    /// The template bullet a test creates carries the bala tag too, so one is taken off. With the
    /// template plus one fired copy this gives 2 - 1 = 1.
    /// </summary>
    static int Balas() => GameObject.FindGameObjectsWithTag("bala").Length - 1;

    [Fact]
    public void EnemyIdlesChasesAndAttacksByRange()
    {
        AnimationClip[] correr = { new AnimationClip(), new AnimationClip(), new AnimationClip() };
        GameObject enemigo = new GameObject("Enemy", typeof(NavMeshAgent), typeof(Animator), typeof(MoveAgent), typeof(AtacarPlayer));
        enemigo.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController();
        MoveAgent mover = enemigo.GetComponent<MoveAgent>();
        mover.m_disViewPlayer = 10f;
        mover.m_disAtaque = 2f;
        mover.m_correr = correr;
        mover.m_hitWater = new GameObject("HitWater");
        NavMeshAgent agente = enemigo.GetComponent<NavMeshAgent>();
        Animator anim = enemigo.GetComponent<Animator>();

        // At 20 units the player is beyond m_disViewPlayer 10, so the enemy stands still: the
        // agent is stopped, IdleEnemy is set and m_hitWater is off.
        enemigo.transform.position = new Vector3(0f, 0f, 20f);
        Engine.Step(0.02f);
        Assert.True(agente.isStopped && anim.GetBool("IdleEnemy"));
        Assert.False(mover.m_hitWater.activeSelf);
        // After its first step the enemy's plain controller has become an override controller, and
        // its walk clip is one of the three in m_correr.
        AnimatorOverrideController propio = Assert.IsType<AnimatorOverrideController>(anim.runtimeAnimatorController);
        Assert.Contains(propio["walk1_enemy"], correr);

        // At 5 units the player is inside the view range 10 but outside the attack range 2, so the
        // enemy chases: it heads for the player at a speed between 2 and 3, with m_hitWater on.
        enemigo.transform.position = new Vector3(0f, 0f, 5f);
        Engine.Step(0.02f);
        Assert.False(agente.isStopped || anim.GetBool("IdleEnemy") || anim.GetBool("Atackenemy"));
        Assert.Equal(0f, Vector3.Distance(agente.destination, m_player.transform.position));
        Assert.True(mover.m_hitWater.activeSelf && agente.speed >= 2f && agente.speed <= 3f);

        // At 1 unit, inside the attack range 2, the enemy drops to speed 0, sets Atackenemy and
        // turns to face the player, here along -x.
        enemigo.transform.position = new Vector3(1f, 0f, 0f);
        Engine.Step(0.02f);
        Assert.True(anim.GetBool("Atackenemy"));
        Assert.Equal(0f, agente.speed);
        Assert.True(Vector3.Distance(enemigo.transform.forward, new Vector3(-1f, 0f, 0f)) < 1e-4f);

        AtacarPlayer atacar = enemigo.GetComponent<AtacarPlayer>();
        // This first call comes before m_Attack is assigned, and the test only needs it not to
        // throw.
        atacar.AtackEnemyOn();
        atacar.m_Attack = new GameObject("Attack");
        atacar.AtackEnemyOff();
        Assert.False(atacar.m_Attack.activeSelf);
        atacar.AtackEnemyOn();
        Assert.True(atacar.m_Attack.activeSelf);
    }

    [Fact]
    public void WavesEnableOnePooledEnemyPerIntervalUpToTheCap()
    {
        // The pool starts all inactive, and the spawner wakes its entries in array order.
        GameObject[] pool = { new GameObject("E0"), new GameObject("E1"), new GameObject("E2") };
        foreach (GameObject enemigo in pool)
        {
            enemigo.SetActive(false);
        }
        SpawnsEnemy spawns = new GameObject("Spawns", typeof(SpawnsEnemy)).GetComponent<SpawnsEnemy>();
        spawns.m_enemys = pool;
        // A cap of 2 with a pool of 3 means E2 must never wake, and m_contadorMax sets a 1 s
        // interval.
        spawns.m_maxEnemys = 2;
        spawns.m_contadorMax = 1f;
        spawns.m_disMax = 5f;
        spawns.m_target = new GameObject("Target").transform;
        spawns.m_target.position = new Vector3(0f, 0f, 10f);
        SphereCollider jugador = m_player.GetComponent<SphereCollider>();
        // Each call spends 0.6 s before the stay, so two calls cross the 1 s interval.
        void Quedarse(Collider quien)
        {
            Engine.Step(0.6f);
            spawns.gameObject.SendMessage("OnTriggerStay", quien);
        }

        Quedarse(jugador);
        // This stay comes from a collider without the Player tag, so at 1.2 s nothing has woken
        // yet.
        Quedarse(new GameObject("Otro", typeof(SphereCollider)).GetComponent<SphereCollider>());
        Assert.False(pool[0].activeSelf);
        // The next player stay, 1.8 s in, wakes E0 but not E1.
        Quedarse(jugador);
        Assert.True(pool[0].activeSelf);
        Assert.False(pool[1].activeSelf);
        // Six more stays add 3.6 s, which is enough for E1, while E2 stays asleep because the cap
        // of 2 has been reached.
        for (int i = 0; i < 6; i++)
        {
            Quedarse(jugador);
        }
        Assert.True(pool[1].activeSelf);
        Assert.False(pool[2].activeSelf);

        // Leaving sets the count to 0 and the cap to 15.
        spawns.gameObject.SendMessage("OnTriggerExit", jugador);
        Assert.Equal(0, spawns.m_contEnemmy);
        Assert.Equal(15, spawns.m_maxEnemys);
        // At z 8 the player is 2 units from the target at z 10, within m_disMax 5, and four stays
        // over 2.4 s leave the count at 0.
        m_player.transform.position = new Vector3(0f, 0f, 8f);
        for (int i = 0; i < 4; i++)
        {
            Quedarse(jugador);
        }
        Assert.Equal(0, spawns.m_contEnemmy);
    }

    [Fact]
    public void TurretsAimAndFireBullets()
    {
        GameObject bala = new GameObject("Bala", typeof(Rigidbody)) { tag = "bala" };
        // The target is 3 units up, yet the turret at the origin faces flat along +x, so its aim
        // ignores height.
        new GameObject("Objetivo") { tag = "TargetPumpkingBig" }.transform.position = new Vector3(5f, 3f, 0f);
        CalabazaGiganteTorreta calabaza = new GameObject("Calabaza", typeof(CalabazaGiganteTorreta)).GetComponent<CalabazaGiganteTorreta>();
        calabaza.m_bullet = bala.GetComponent<Rigidbody>();
        calabaza.m_speed = 100f;
        calabaza.m_target = EscenaNivel.Hijo(calabaza.gameObject, "Boca", true).transform;
        Engine.Step(0.02f);
        Assert.True(Vector3.Distance(calabaza.transform.forward, new Vector3(1f, 0f, 0f)) < 1e-4f);
        // Two animation counts give no shot, and the third one makes a shot.
        calabaza.ContAnimacion();
        calabaza.ContAnimacion();
        Engine.Step(0.02f);
        Assert.Equal(0, Balas());
        calabaza.ContAnimacion();
        Engine.Step(0.02f);
        Assert.Equal(1, Balas());
        GameObject disparada = GameObject.FindGameObjectsWithTag("bala")[1];
        // The fired copy moves at m_speed 100 along the turret's facing, +x.
        Assert.True(Vector3.Distance(disparada.GetComponent<Rigidbody>().velocity, new Vector3(100f, 0f, 0f)) < 1e-3f);

        AttackSoldadoMax soldado = new GameObject("Soldado", typeof(AttackSoldadoMax)).GetComponent<AttackSoldadoMax>();
        soldado.m_bullet = bala.GetComponent<Rigidbody>();
        soldado.m_speed = 50f;
        // The soldier fires with no call: nineteen 0.02 s steps (0.38 s) give no shot, and the
        // twentieth, at 0.4 s, gives one whose z velocity is 50.
        for (int i = 0; i < 19; i++)
        {
            Engine.Step(0.02f);
        }
        Assert.Equal(1, Balas());
        Engine.Step(0.02f);
        Assert.Equal(2, Balas());
        Assert.Equal(50f, GameObject.FindGameObjectsWithTag("bala")[2].GetComponent<Rigidbody>().velocity.z);
    }
}
