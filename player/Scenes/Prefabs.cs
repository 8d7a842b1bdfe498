// The prefabs a level instantiates: the 38 aircraft, the data tag, explosion and debris, and the Resources
// prefabs pathLine and NewRadarTarget; blank placeholders for their art.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static Player.Kit;

namespace Player.Scenes
{
    /// <summary>
    /// Builds the objects a level clones at run time: the aircraft, the data tag label, the
    /// explosion, the debris sets and two Resources prefabs. Build runs with Runtime.buildingAsset
    /// raised and stores each result in a KingstonJamaica field whose name matches the prefab name.
    /// Plane assembles an aircraft from empty children and effects. Animation then adds the
    /// moving-part scripts chosen by the aircraft type, and the landing gear for the types that
    /// keep it. Many scripts are filled through reflection from built strings, so those strings
    /// must match field names on Aircraft, MoveFlaps, MoveLandingGear and KingstonJamaica.
    /// </summary>
    static class Prefabs
    {
        /// <summary>
        /// The name is both the prefab name and the KingstonJamaica field that receives it. The
        /// type string selects the parts in Plane and Animation. Several names share a type, such
        /// as A380a, A380b and A380c.
        /// </summary>
        public static readonly (string name, string type)[] Aircraft =
        {
            ("Original747", "B747"), ("Red747", "B747"), ("Arc757", "B757"), ("Peak757", "B757"), ("Revolven757", "B757"),
            ("blueDH8", "DH8"), ("redDH8", "DH8"), ("Original767", "B767"), ("BlueStar767", "B767"), ("SlamJet767", "B767"),
            ("OriginalA320", "A320"), ("redA320", "A320"), ("B787a", "B787"), ("B787b", "B787"), ("A380a", "A380"),
            ("A380b", "A380"), ("A380c", "A380"), ("C172F", "C172F"), ("DHC6F", "DHC6F"), ("DHC2F", "DHC2F"),
            ("CL215F", "CL215F"), ("DHC3F", "DHC3F"), ("DH8C", "DH8C"), ("DH8C2", "DH8C"), ("Concorde", "Concorde"),
            ("DC10", "DC10"), ("DC6", "DC6"), ("B737", "B737"), ("B737max", "B737"), ("GLF4", "GLF4"), ("SW4", "SW4"),
            ("BER2", "BER2"), ("CL215L", "CL215L"), ("MD80a", "MD80"), ("MD80b", "MD80"), ("MD11a", "MD11"),
            ("MD11b", "MD11"), ("B777a", "B777"),
        };

        /// <summary>
        /// worldPositionStays is false, so the child keeps its local defaults and sits at its
        /// parent's origin.
        /// </summary>
        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// Builds every prefab as an asset, outside the scene.
        public static void Build(KingstonJamaica kj)
        {
            // The try/finally lowers the flag even when a reflected field is missing and SetValue
            // throws, so later objects are not left marked as assets.
            Runtime.buildingAsset = true;
            try
            {
                foreach (var (name, type) in Aircraft)
                    typeof(KingstonJamaica).GetField(name).SetValue(kj, Plane(name, type));
                kj.acLabel = Label();
                kj.explosion = Effect("explosion");
                // Each debris set is a root object holding four children, piece0 to piece3, each
                // with a Rigidbody, stored in the KingstonJamaica field of the same name.
                foreach (string d in new[] { "debris320", "debris747", "debris757", "debris767", "debrisDH8", "debris_floater" })
                {
                    GameObject debris = new GameObject(d);
                    for (int i = 0; i < 4; i++) Child(debris, "piece" + i).AddComponent<Rigidbody>();
                    typeof(KingstonJamaica).GetField(d).SetValue(kj, debris);
                }
                // Both Resources prefabs are images with no parent, registered under the names a
                // load call would use.
                Resources.Register("pathLine", Image(null, "pathLine", 0, 0, 4, 4).gameObject);
                GameObject target = Image(null, "NewRadarTarget", 0, 0, 16, 16).gameObject;
                RadarTargetClickScript click = target.AddComponent<RadarTargetClickScript>();
                // A click on the target calls targetClicked, while PointerTrigger links pointer
                // down and up to down_target and up_target. The middle slot is null.
                target.AddComponent<Button>().onClick.AddListener(click.targetClicked);
                PointerTrigger.On(target, click.down_target, null, click.up_target);
                Resources.Register("NewRadarTarget", target);
            }
            finally { Runtime.buildingAsset = false; }
        }

        /// <summary>
        /// Effect returns an unparented object, so callers that want it under an aircraft must
        /// parent it themselves, as Plane does.
        /// </summary>
        static GameObject Effect(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<ParticleSystem>();
            return go;
        }

        /// <summary>
        /// Assembles one aircraft from empty named children and sets its type on the Aircraft
        /// script, then leaves the moving parts to Animation.
        /// </summary>
        static GameObject Plane(string name, string type)
        {
            var go = new GameObject(name);
            var ac = go.AddComponent<global::Aircraft>();
            ac.typeOfPlane = type;
            go.AddComponent<AudioSource>();
            Child(go, "PilotCam").AddComponent<Camera>();
            Child(go, "radar");
            Child(go, "asde").AddComponent<MeshRenderer>();
            Child(go, "asdeGreen").AddComponent<MeshRenderer>();
            Child(go, "shadow");
            ac.engine_fire = Effect("engine_fire");
            ac.cabin_fire = Effect("cabin_fire");
            ac.smoke = Effect("smoke");
            // Effect makes the three fire and smoke objects at the root, so each is parented here
            // without moving it and then switched off.
            foreach (GameObject fx in new[] { ac.engine_fire, ac.cabin_fire, ac.smoke })
            {
                fx.transform.SetParent(go.transform, false);
                fx.SetActive(false); // shown by an emergency
            }
            // Aircraft needs fields chute1 to chute4, each receiving a disabled child of the same
            // name.
            for (int i = 1; i <= 4; i++)
            {
                GameObject chute = Child(go, "chute" + i);
                chute.SetActive(false); // slides out when the aircraft stops with an emergency
                typeof(global::Aircraft).GetField("chute" + i).SetValue(ac, chute);
            }
            // Only types ending in F get the two trails: C172F, DHC6F, DHC2F, CL215F and DHC3F.
            // CL215L does not.
            if (type.EndsWith("F"))
            {
                ac.trailRenderer1 = Child(go, "trail1").AddComponent<TrailRenderer>();
                ac.trailRenderer2 = Child(go, "trail2").AddComponent<TrailRenderer>();
            }
            // Only CL215L, BER2, DC6 and DC10 get a "drop" child with a ParticleSystem, stored in
            // instantiatedDrop.
            if (type == "CL215L" || type == "BER2" || type == "DC6" || type == "DC10")
                ac.instantiatedDrop = Child(go, "drop").AddComponent<ParticleSystem>();
            Animation(go, ac, type);
            return go;
        }

        /// The moving parts each type carries: propellers with the Spin* script of its type (found where the script looks
        /// for its Aircraft: on itself, its parent or its grandparent), or jet fans with SpinEngines (SpinEnginesY for
        /// tail engines) and Engine; gear and flaps with MoveLandingGear and MoveFlaps on the jets and the Dash 8s
        /// and Metro, which retract their gear; and the shadow on the root.
        static void Animation(GameObject go, global::Aircraft ac, string type)
        {
            go.AddComponent<ShadowController>();
            GameObject model = Child(go, "model");
            // gear starts true, and only the single-propeller, DHC6F and CL215 cases clear it. All
            // other cases, including DH8C, DH8, SW4 and DC6, reach the landing-gear code below.
            bool gear = true;
            switch (type)
            {
                case "C172F":
                    go.AddComponent<SpinPropeller_C172F>().propeller = Child(model, "propeller");
                    gear = false;
                    break;
                case "DHC2F":
                case "DHC3F":
                    SpinPropeller single = go.AddComponent<SpinPropeller>();
                    single.propeller = Child(model, "propeller");
                    single.aircraft = ac;
                    gear = false;
                    break;
                case "DHC6F":
                    SpinPropellers_DHC6 otter = go.AddComponent<SpinPropellers_DHC6>();
                    otter.leftPropeller = Child(model, "propeller_left");
                    otter.rightPropeller = Child(model, "propeller_right");
                    otter.aircraft = ac;
                    gear = false;
                    break;
                case "CL215F":
                case "CL215L":
                    // Unlike the other propellers, the CL215 rotors hang from the root rather than
                    // from model, and their script's fields are not set here.
                    GameObject rotors = Child(go, "rotors");
                    Child(rotors, "rotor1");
                    Child(rotors, "rotor2");
                    rotors.AddComponent<SpinPropellers_CL21>();
                    gear = false;
                    break;
                case "DH8C":
                    GameObject dash = Child(model, "propellers");
                    SpinPropellersDH8C dh8c = dash.AddComponent<SpinPropellersDH8C>();
                    dh8c.leftPropeller = Child(dash, "propeller_left");
                    dh8c.rightPropeller = Child(dash, "propeller_right");
                    break;
                case "DH8":
                case "SW4":
                case "DC6":
                    GameObject props = Child(model, "propellers");
                    // The loop takes the sides two at a time. DH8 and SW4 get one SpinPropellers
                    // for propeller_left and propeller_right. DC6 gets two, pairing propeller1
                    // with propeller4 and propeller2 with propeller3.
                    string[] sides = type == "DC6" ? new[] { "1", "4", "2", "3" } : new[] { "_left", "_right" };
                    for (int i = 0; i < sides.Length; i += 2)
                    {
                        SpinPropellers pair = props.AddComponent<SpinPropellers>();
                        pair.leftPropeller = Child(props, "propeller" + sides[i]);
                        pair.rightPropeller = Child(props, "propeller" + sides[i + 1]);
                    }
                    break;
                default:
                    // For example, B747, A380 and Concorde give 4 fans, DC10 and MD11 give 3, and
                    // all other jet types give 2.
                    int engines = type == "B747" || type == "A380" || type == "Concorde" ? 4 : type == "DC10" || type == "MD11" ? 3 : 2;
                    var fans = new GameObject[engines];
                    for (int i = 0; i < engines; i++)
                    {
                        // && binds tighter than ||. Every fan of MD80 and GLF4 is a tail engine,
                        // while on a three-engine type only fan index 2 is. A DC10's engine3
                        // therefore gets SpinEnginesY and its first two fans get SpinEngines.
                        bool tail = type == "MD80" || type == "GLF4" || i == 2 && engines == 3;
                        // Each fan sits at model/engineN/fan, with N starting at 1.
                        fans[i] = Child(Child(model, "engine" + (i + 1)), "fan");
                        if (tail) fans[i].AddComponent<SpinEnginesY>();
                        else fans[i].AddComponent<SpinEngines>();
                    }
                    Engine engine = go.AddComponent<Engine>();
                    engine.aircraft = ac;
                    engine.spinDirection = Engine.SpinDirection.z;
                    engine.numberOneEngine = fans[0];
                    engine.numberTwoEngine = fans[1];
                    // Fans three and four are set only when they exist; one and two are always
                    // present because every jet has at least two.
                    if (engines > 2) engine.numberThreeEngine = fans[2];
                    if (engines > 3) engine.numberFourEngine = fans[3];
                    MoveFlaps flaps = go.AddComponent<MoveFlaps>();
                    // This fills eight Transform fields on MoveFlaps, from left_outer_LOD0 to
                    // right_outer_LOD1.
                    foreach (string flap in new[] { "left_outer", "left_inner", "right_inner", "right_outer" })
                        foreach (string lod in new[] { "_LOD0", "_LOD1" })
                            typeof(MoveFlaps).GetField(flap + lod).SetValue(flaps, Child(model, flap + lod).transform);
                    break;
            }
            if (!gear) return;
            MoveLandingGear legs = go.AddComponent<MoveLandingGear>();
            // The wide types B747, A380, B777, DC10 and MD11 get 11 parts, with a second pair of
            // main gear and doors. The others get 7.
            bool wide = type == "B747" || type == "A380" || type == "B777" || type == "DC10" || type == "MD11";
            foreach (string part in wide ? new[] { "frontGear", "leftGear1", "leftGear2", "rightGear1", "rightGear2", "frontLeftDoor", "frontRightDoor", "leftDoor1", "leftDoor2", "rightDoor1", "rightDoor2" }
                                         : new[] { "frontGear", "leftGear1", "rightGear1", "frontLeftDoor", "frontRightDoor", "leftDoor1", "rightDoor1" })
            {
                GameObject g = Child(model, part);
                // Each part fills two MoveLandingGear fields: its Transform under the part name,
                // and its GameObject under the same name with "_go" added, such as frontGear_go.
                typeof(MoveLandingGear).GetField(part).SetValue(legs, g.transform);
                typeof(MoveLandingGear).GetField(part + "_go").SetValue(legs, g);
            }
        }

        static GameObject Label()
        {
            // The label is a root node with its own Canvas. All its texts, images and line nodes
            // sit on the DataTagPanel child.
            GameObject label = Node(null, "acLabel", 0, 0, 200, 100);
            label.AddComponent<Canvas>();
            GameObject panel = Node(label, "DataTagPanel", 0, 0, 160, 80);
            Text(panel, "SuperText", "");
            Text(panel, "EmrText", "");
            Image(panel, "box", 0, 0, 160, 80);
            Image(panel, "Image", 0, 0, 20, 20);
            foreach (string line in new[] { "line_down", "line_left", "line_right" }) Node(panel, line, 0, 0, 2, 40);
            return label;
        }
    }
}
