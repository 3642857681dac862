// Camera, buildings, UFO, effects and decor, built as their scenes hold them.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EscenarioTests
{
    public EscenarioTests()
    {
        // xUnit builds a new instance per fact, so each test starts from this reset.
        Engine.Reset();
    }

    /// <summary>
    /// True when t faces within 1e-4 of the given unit direction.
    /// </summary>
    static bool Mira(Transform t, Vector3 direccion) => Vector3.Distance(t.forward, direccion) < 1e-4f;

    [Fact]
    public void CameraFollowsFacesTheCameraAndNearsTheJoystickAtBuildings()
    {
        CompleteProject.CameraFollow camara = new GameObject("Camara", typeof(CompleteProject.CameraFollow)).GetComponent<CompleteProject.CameraFollow>();
        camara.target = new GameObject("Target").transform;
        // The target lies 4 units along -z, and after one step the camera faces -z.
        camara.target.position = new Vector3(0f, 0f, -4f);
        lookCamera cartel = new GameObject("Cartel", typeof(lookCamera)).GetComponent<lookCamera>();
        // The sign at z 10 and the main camera at (10, 0, 10) place the camera along +x from the
        // sign, which is the way the sign turns.
        cartel.transform.position = new Vector3(0f, 0f, 10f);
        new GameObject("Main Camera") { tag = "MainCamera" }.transform.position = new Vector3(10f, 0f, 10f);

        WallDetection muros = new GameObject("Muros", typeof(WallDetection)).GetComponent<WallDetection>();
        muros.m_myJoystick = new GameObject("Joystick", typeof(ETCJoystick)).GetComponent<ETCJoystick>();
        // 1 << 8 is a mask for layer 8 alone and 1 << 9 is a mask for layer 9 alone.
        muros.m_layer = 1 << 8;
        muros.m_layerIgnorarRay = 1 << 9;
        muros.m_distanciaRay = 10f;
        // The building lies 5 units ahead, within m_distanciaRay 10.
        GameObject edificio = new GameObject("Edificio", typeof(SphereCollider)) { tag = "edificios", layer = 8 };
        edificio.transform.position = new Vector3(0f, 0f, 5f);
        GameObject valla = new GameObject("Valla", typeof(SphereCollider)) { layer = 9 };
        valla.transform.position = new Vector3(0f, 0f, 7f);
        // The fence starts off, so the first step has only the building ahead.
        valla.SetActive(false);

        Engine.Step(0.02f);
        Assert.True(Mira(camara.transform, new Vector3(0f, 0f, -1f)));
        Assert.True(Mira(cartel.transform, new Vector3(1f, 0f, 0f)));
        // With the building ahead, the joystick's follow offset z is pulled in to -1.
        Assert.Equal(-1f, muros.m_myJoystick.followOffset.z);
        // With the building off and only the layer-9 fence ahead, the offset becomes z -8, y 6.
        edificio.SetActive(false);
        valla.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(-8f, muros.m_myJoystick.followOffset.z);
        Assert.Equal(6f, muros.m_myJoystick.followOffset.y);
    }

    [Fact]
    public void BuildingsSwapToTheSecondMaterialWhileInside()
    {
        Material propio = new Material(), vidrio = new Material();
        GameObject edificio = new GameObject("Edificio", typeof(MeshRenderer), typeof(ColisionEdificios));
        // The building must show propio whenever no camera is inside.
        edificio.GetComponent<Renderer>().sharedMaterial = propio;
        // The test expects index 1 of m_materials to be shown while the camera is inside.
        edificio.GetComponent<ColisionEdificios>().m_materials = new[] { new Material(), vidrio };
        // The camera collider carries the edificios tag, the tag the building reacts to.
        Collider camara = new GameObject("Camara", typeof(SphereCollider)) { tag = "edificios" }.GetComponent<Collider>();
        Engine.Step(0.02f);
        // A collider without that tag leaves the building's own material in place.
        edificio.SendMessage("OnTriggerStay", new GameObject("Otro", typeof(SphereCollider)).GetComponent<Collider>());
        Assert.Equal(propio, edificio.GetComponent<Renderer>().material);
        edificio.SendMessage("OnTriggerStay", camara);
        Assert.Equal(vidrio, edificio.GetComponent<Renderer>().material);
        // Leaving puts back the material the renderer had at start.
        edificio.SendMessage("OnTriggerExit", camara);
        Assert.Equal(propio, edificio.GetComponent<Renderer>().material);
    }

    [Fact]
    public void UfoShowsOnlyWhileThePlayerIsInside()
    {
        StateOvni zona = new GameObject("Zona", typeof(StateOvni)).GetComponent<StateOvni>();
        zona.m_ovni = new GameObject("Ovni");
        Collider player = new GameObject("Player", typeof(SphereCollider)) { tag = "Player" }.GetComponent<Collider>();
        // After the first step the UFO is hidden, even though it was created active.
        Engine.Step(0.02f);
        Assert.False(zona.m_ovni.activeSelf);
        zona.gameObject.SendMessage("OnTriggerStay", player);
        Assert.True(zona.m_ovni.activeSelf);
        zona.gameObject.SendMessage("OnTriggerExit", player);
        Assert.False(zona.m_ovni.activeSelf);
    }

    [Fact]
    public void EffectsStopDebrisResetsAndSoundsPlay()
    {
        // With effectDuration 1 s the effect is still playing at 0.5 s, and by 1.1 s it has
        // stopped and its mover is disabled.
        GameObject efecto = new GameObject("Efecto", typeof(ParticleSystem), typeof(CFX_Demo_Translate), typeof(CFX_AutoStopLoopedEffect));
        efecto.GetComponent<CFX_AutoStopLoopedEffect>().effectDuration = 1f;
        PunkinExplosion calabaza = new GameObject("Calabaza", typeof(PunkinExplosion)).GetComponent<PunkinExplosion>();
        // The piece's local position (1, 2, 3) is recorded as its start, and by the 0.5 s step the
        // piece is hidden.
        Transform trozo = EscenaNivel.Hijo(calabaza.gameObject, "Trozo", true).transform;
        trozo.localPosition = new Vector3(1f, 2f, 3f);
        calabaza.posicionInicial.Add(trozo);
        AudioClip clip = EscenaNivel.Clip("boom", 1f);
        GameObject explosion = new GameObject("Explosion", typeof(AudioSource), typeof(SoundExplosion));
        explosion.GetComponent<SoundExplosion>().m_audioExplosion = clip;
        thuntherSound trueno = new GameObject("Trueno", typeof(AudioSource), typeof(thuntherSound)).GetComponent<thuntherSound>();
        trueno.GetComponent<AudioSource>().clip = clip;

        Engine.Step(0.5f);
        Assert.True(efecto.GetComponent<ParticleSystem>().isPlaying);
        Assert.False(trozo.gameObject.activeSelf);
        Assert.True(explosion.GetComponent<AudioSource>().isPlaying);
        trueno.SuondThunther();
        Assert.True(trueno.GetComponent<AudioSource>().isPlaying);
        calabaza.Explosion();
        Assert.True(trozo.gameObject.activeSelf);
        // Moving the piece away from its start checks that it is put back when it hides again.
        trozo.localPosition = new Vector3(9f, 9f, 9f);
        Engine.Step(0.6f);
        Assert.False(efecto.GetComponent<ParticleSystem>().isPlaying || efecto.GetComponent<CFX_Demo_Translate>().enabled);
        // 2.1 s after Explosion the piece is hidden again and back at local y 2.
        Engine.Step(1.5f);
        Assert.False(trozo.gameObject.activeSelf);
        Assert.Equal(2f, trozo.localPosition.y);
    }

    [Fact]
    public void DecorSpinsRecoloursOpensGatesAndHidesButtons()
    {
        RotarDisco disco = new GameObject("Disco", typeof(RotarDisco)).GetComponent<RotarDisco>();
        disco.m_speedY = 100f;
        BuscarPlayer buscar = new GameObject("Buscar", typeof(BuscarPlayer)).GetComponent<BuscarPlayer>();
        buscar.m_speed = 100f;
        RamdonColor logo = new GameObject("Logo", typeof(RamdonColor)).GetComponent<RamdonColor>();
        logo.m_logo = new GameObject("Imagen", typeof(Image)).GetComponent<Image>();
        GameObject rejas = new GameObject("Rejas", typeof(Animator), typeof(BajarRejasManual));
        OcultarBotones ocultar = new GameObject("Ocultar", typeof(OcultarBotones)).GetComponent<OcultarBotones>();
        ocultar.m_botonDisparo = new GameObject("Disparo");
        ocultar.m_botonMovimiento = new GameObject("Movimiento");

        // Forty-nine steps of 1/49 s add up to 1 s, so m_speedY 100 turns the disk 100 degrees
        // about y, and its forward becomes (sin 100°, 0, cos 100°) = (0.9848, 0, -0.1736).
        for (int i = 0; i < 49; i++)
        {
            Engine.Step(1f / 49f);
        }
        Assert.True(Mira(disco.transform, new Vector3(0.9848f, 0f, -0.1736f)));
        // BuscarPlayer with m_speed 100 ends on the same heading after the same second.
        Assert.True(Mira(buscar.transform, new Vector3(0.9848f, 0f, -0.1736f)));
        // Before Space is held the logo is fully transparent and the gate's OpenRejas is unset.
        Assert.Equal(0f, logo.m_logo.color.a);
        Assert.False(rejas.GetComponent<Animator>().GetBool("OpenRejas"));
        // While OcultarBotones is active, both buttons are hidden.
        Assert.False(ocultar.m_botonDisparo.activeSelf || ocultar.m_botonMovimiento.activeSelf);
        // After one step with Space held, the logo's alpha reads 1 and the gate has OpenRejas set.
        Engine.keysHeld.Add(KeyCode.Space);
        Engine.Step(0.02f);
        Assert.Equal(1f, logo.m_logo.color.a);
        Assert.True(rejas.GetComponent<Animator>().GetBool("OpenRejas"));
        // Disabling OcultarBotones shows both buttons again.
        ocultar.gameObject.SetActive(false);
        Assert.True(ocultar.m_botonDisparo.activeSelf && ocultar.m_botonMovimiento.activeSelf);
    }
}
