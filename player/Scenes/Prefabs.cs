// The prefabs a level instantiates: the 38 aircraft, the data tag, explosion and debris, and the Resources
// prefabs pathLine and NewRadarTarget; blank placeholders for their art (SCENES.md §2.15 B, C, F).
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static Player.Kit;

namespace Player.Scenes
{
    static class Prefabs
    {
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

        static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        /// Builds every prefab as an asset, outside the scene.
        public static void Build(KingstonJamaica kj)
        {
            Runtime.buildingAsset = true;
            try
            {
                foreach (var (name, type) in Aircraft)
                    typeof(KingstonJamaica).GetField(name).SetValue(kj, Plane(name, type));
                kj.acLabel = Label();
                kj.explosion = Effect("explosion");
                foreach (string d in new[] { "debris320", "debris747", "debris757", "debris767", "debrisDH8", "debris_floater" })
                {
                    GameObject debris = new GameObject(d);
                    for (int i = 0; i < 4; i++) Child(debris, "piece" + i).AddComponent<Rigidbody>();
                    typeof(KingstonJamaica).GetField(d).SetValue(kj, debris);
                }
                Resources.Register("pathLine", Image(null, "pathLine", 0, 0, 4, 4).gameObject);
                GameObject target = Image(null, "NewRadarTarget", 0, 0, 16, 16).gameObject;
                RadarTargetClickScript click = target.AddComponent<RadarTargetClickScript>();
                target.AddComponent<Button>().onClick.AddListener(click.targetClicked);
                Resources.Register("NewRadarTarget", target);
            }
            finally { Runtime.buildingAsset = false; }
        }

        static GameObject Effect(string name)
        {
            var go = new GameObject(name);
            go.AddComponent<ParticleSystem>();
            return go;
        }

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
            foreach (GameObject fx in new[] { ac.engine_fire, ac.cabin_fire, ac.smoke }) fx.transform.SetParent(go.transform, false);
            for (int i = 1; i <= 4; i++) typeof(global::Aircraft).GetField("chute" + i).SetValue(ac, Child(go, "chute" + i));
            if (type.EndsWith("F"))
            {
                ac.trailRenderer1 = Child(go, "trail1").AddComponent<TrailRenderer>();
                ac.trailRenderer2 = Child(go, "trail2").AddComponent<TrailRenderer>();
            }
            if (type == "CL215L" || type == "BER2" || type == "DC6" || type == "DC10")
                ac.instantiatedDrop = Child(go, "drop").AddComponent<ParticleSystem>();
            return go;
        }

        static GameObject Label()
        {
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
