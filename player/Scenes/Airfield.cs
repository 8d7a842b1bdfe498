// The waypoint trees of the level scenes: every "<root>/<child>" object the path classes find with
// GameObject.Find (AircraftPath and the Path_XX_* classes), placed by one rule, as there is no scene data.
//
// The rule. Each airport has a table of runways (designators, threshold, heading = the path classes'
// runwayAlignment, length, exit distance) and of gates (the points and headings of
// KingstonJamaica.createGatedPlanes). A root is "Arr_<rwy>..." or "Dep_<rwy>..." and takes its runway from its
// name; its children are placed from their names:
//  - circuit and final (ld lb finalLb, rd rb finalRb, final final2 final3) beside and behind the threshold,
//    at circuit height or on the glide slope; threshold, delayDeceleration, decelerateForExit and exit along
//    the runway, the exit on the root's side (L or R of the runway heading);
//  - holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s/m/l along the threshold
//    end on the root's side; departureTurn, endOfPath1/2 and goAroundEndOfPath out beyond the runway end;
//  - gateStopN at gate N, gateAlignN and pushbackStopN in front of it on the gate's heading;
//  - the taxi points between (turnN, apronTurnN, holdForOther.., parkingQueue, outerN ...) in the order the
//    path class visits them: a few carry an anchor (a point on a runway, in front of a gate, or a field
//    point), the others lie evenly on the straight line between their anchored neighbours. Names a class
//    finds but never visits go far off the field, where they cannot fire.
// The tables keep parallel runways 400+ m apart, the active runways of a pattern and their climb-outs apart
// below 500 m, and taxi routes clear of runways except between holdForOther and pastHoldForOther.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Player.Scenes
{
    static class Airfield
    {
        const float CircuitHeight = 800, Glide = 0.14545f;
        const float GateAlign = 220, Pushback = 160;

        static Vector3 Dir(float heading) => new Vector3(Mathf.Sin(heading * Mathf.Deg2Rad), 0, Mathf.Cos(heading * Mathf.Deg2Rad));

        class Runway { public Vector3 t; public float h, len, exit; }

        class Field
        {
            public readonly Dictionary<string, Runway> runways = new Dictionary<string, Runway>();
            public readonly Dictionary<int, (Vector3 p, float h)> gates = new Dictionary<int, (Vector3, float)>();
            public string[] roots;
            public float height = CircuitHeight, circuit = 1;
        }

        // "12/30 x z heading length exit": the threshold of the first designator, the other at the far end.
        static void Runways(Field f, params string[] lines)
        {
            foreach (string line in lines)
            {
                string[] a = line.Split(' ');
                float x = F(a[1]), z = F(a[2]), h = F(a[3]), len = F(a[4]), exit = F(a[5]);
                string[] d = a[0].Split('/');
                var t = new Vector3(x, 0, z);
                f.runways[d[0]] = new Runway { t = t, h = h, len = len, exit = exit };
                if (d.Length > 1) f.runways[d[1]] = new Runway { t = t + Dir(h) * len, h = h + 180, len = len, exit = exit };
            }
        }

        // "n x z heading; ..." the gate points of createGatedPlanes (where the nose stops) and headings.
        static void Gates(Field f, string table)
        {
            foreach (string g in table.Split(';'))
            {
                string[] a = g.Trim().Split(' ');
                f.gates[int.Parse(a[0])] = (new Vector3(F(a[1]), 0, F(a[2])), F(a[3]));
            }
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static void Build(Airport airport)
        {
            Field f = Table(airport);
            if (f == null) return;
            Vector3 centre = f.gates.Values.Aggregate(Vector3.zero, (s, g) => s + g.p) / f.gates.Count;
            Vector3 nowhere = centre + new Vector3(60000, 0, 60000);
            foreach (string spec in f.roots)
            {
                var points = Root(f, spec, nowhere);
                var root = new GameObject(points.root);
                foreach (var (name, at) in points.children)
                {
                    var child = new GameObject(name);
                    child.transform.SetParent(root.transform, false);
                    child.transform.position = at;
                }
            }
        }

        // One root: "<root> <L|R|-> <route...> [| extras...]"; route tokens are names in visiting order, some
        // "name=anchor"; "a:1-4" makes gateAlign/gateStop of gates 1..4, "p:6,7" pushbackStop of 6 and 7.
        static (string root, List<(string, Vector3)> children) Root(Field f, string spec, Vector3 nowhere)
        {
            string[] tok = spec.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            string name = tok[0];
            float side = tok[1] == "L" ? 1 : -1;
            var at = new Dictionary<string, Vector3>();
            var order = new List<string>();
            Runway r = null;
            if (name.StartsWith("Arr_") || name.StartsWith("Dep_"))
            {
                string des = new string(name.Substring(4).TakeWhile(c => char.IsDigit(c) || c == 'L' || c == 'C' || c == 'R').ToArray());
                r = f.runways[des];
                Standard(f, r, side, name.StartsWith("Arr_"), at);
            }
            bool extra = false;
            var route = new List<(string name, Vector3? p)>();
            foreach (string t in tok.Skip(2))
            {
                if (t == "|") { extra = true; continue; }
                if (t.Length > 2 && t[1] == ':' && (t[0] == 'a' || t[0] == 'p'))
                {
                    foreach (int g in Numbers(t.Substring(2)))
                    {
                        var (p, h) = f.gates.TryGetValue(g, out var gate) ? gate : (nowhere, 0f);
                        if (t[0] == 'a') { at["gateAlign" + g] = p - Dir(h) * GateAlign; at["gateStop" + g] = p; }
                        else at["pushbackStop" + g] = p - Dir(h) * Pushback;
                    }
                    continue;
                }
                string[] kv = t.Split('=');
                Vector3? anchor = kv.Length > 1 ? Anchor(f, r, side, kv[1], nowhere) : (Vector3?)null;
                if (extra) at[kv[0]] = anchor ?? nowhere;
                else route.Add((kv[0], anchor ?? (at.TryGetValue(kv[0], out var known) ? known : (Vector3?)null)));
            }
            // unanchored route names lie evenly between their anchored neighbours
            for (int i = 0; i < route.Count; i++)
            {
                if (route[i].p != null) { at[route[i].name] = route[i].p.Value; continue; }
                int a = i - 1, b = i + 1;
                while (route[b].p == null) b++;
                for (int k = i; k < b; k++)
                    route[k] = (route[k].name, Vector3.Lerp(route[a].p.Value, route[b].p.Value, (k - a) / (float)(b - a)));
                at[route[i].name] = route[i].p.Value;
            }
            return (name, at.Select(kv => (kv.Key, kv.Value)).ToList());
        }

        static IEnumerable<int> Numbers(string s) =>
            s.Split(',').SelectMany(p => p.Contains('-')
                ? Enumerable.Range(int.Parse(p.Split('-')[0]), int.Parse(p.Split('-')[1]) - int.Parse(p.Split('-')[0]) + 1)
                : new[] { int.Parse(p) });

        // Anchors: "@a:o" own runway, a along from the threshold, o toward the root's side; "12:a:o" runway 12,
        // o to its left; "g4:d:l" d in front of gate 4 and l to its right; "x,z" a field point; "~" far off.
        static Vector3 Anchor(Field f, Runway own, float side, string s, Vector3 nowhere)
        {
            if (s == "~") return nowhere;
            if (s.Contains(',')) { string[] xz = s.Split(','); return new Vector3(F(xz[0]), 0, F(xz[1])); }
            if (s[0] == '@') s = "@:" + s.Substring(1);
            string[] a = s.Split(':');
            if (a[0][0] == 'g')
            {
                var (p, h) = f.gates[int.Parse(a[0].Substring(1))];
                return p - Dir(h) * F(a[1]) + Dir(h + 90) * F(a[2]);
            }
            Runway r = a[0] == "@" ? own : f.runways[a[0]];
            float o = a[0] == "@" ? side : 1;
            return r.t + Dir(r.h) * F(a[1]) + Dir(r.h - 90) * (o * F(a[2]));
        }

        // The names every arrival or departure root of runway r has, on side `side` (+1 left of its heading).
        static void Standard(Field f, Runway r, float side, bool arrival, Dictionary<string, Vector3> at)
        {
            Vector3 u = Dir(r.h), left = Dir(r.h - 90), n = left * side, t = r.t;
            float c = f.circuit;
            Vector3 Air(Vector3 p, float y) => new Vector3(p.x, y, p.z);
            Vector3 Slope(float d) => Air(t - u * d, d * Glide + 11);
            if (arrival)
            {
                foreach (var (k, s) in new[] { ("l", 1f), ("r", -1f) })
                {
                    at[k + "d"] = Air(t - u * 5200 * c + left * (s * 2500 * c), f.height);
                    at[k + "b"] = Air(t - u * 6000 * c + left * (s * 2500 * c), f.height);
                    at["final" + k.ToUpper() + "b"] = Air(t - u * 5300 * c + left * (s * 700 * c), f.height);
                }
                at["final"] = Slope(4000 * c);
                at["final2"] = Slope(2500 * c);
                at["final3"] = Slope(1200 * c);
                at["threshold"] = t;
                at["delayDeceleration"] = t + u * 600;
                at["decelerateForExit"] = t + u * (r.exit - 250);
                at["exit"] = t + u * r.exit + n * 40;
                at["goAroundEndOfPath"] = Air(t + u * (r.len + 9000), f.height);
            }
            else
            {
                at["holdShortLine"] = t - u * 40 + n * 180;
                at["pastHoldShortLine"] = t - u * 30 + n * 120;
                at["turnToLineUp"] = t + n * 55;
                at["lineUp"] = t + u * 60;
                at["accelerate"] = t + u * 250;
                at["rotate_s"] = t + u * 900;
                at["rotate_m"] = t + u * 1500;
                at["rotate_l"] = t + u * 2100;
                Vector3 turn = t + u * (r.len + 4000);
                at["departureTurn"] = Air(turn, f.height);
                at["endOfPath1"] = Air(turn + Dir(r.h - 30) * 8000, f.height);
                at["endOfPath2"] = Air(turn + Dir(r.h + 30) * 8000, f.height);
            }
        }

        static Field Table(Airport airport)
        {
            var f = new Field();
            switch (airport)
            {
                case Airport.KingstonJamaica:
                    // one runway between the north apron (gates 1-4) and the south apron (gates 6-7)
                    Runways(f, "12/30 3141.9 5546.9 112.5 4000 1300");
                    Gates(f, "1 4883.5 5237.5 22.5; 2 5053.1 5168.5 22.5; 3 5222.2 5099.8 22.5; 4 5394.1 5030.1 22.5; " +
                             "6 4993.2 4360.7 202.5; 7 5126.7 4314.5 202.5");
                    f.roots = new[]
                    {
                        "Arr_12_N L exit turn1=@1450:163 parkingQueue=g1:220:-150 a:1-4",
                        "Arr_12_S R exit turn1=@1450:163 parkingQueue=g6:220:150 a:6,7",
                        "Arr_30_N R exit turn1=@1450:163 turn2 parkingQueue=g4:220:150 a:1-4 | holdForOther pastHoldForOther",
                        "Arr_30_S R exit=@1080:40 makeAircraftATaxiShort turn1=@1160:163 turn2 turn3 holdForOther=@1280:163 " +
                            "pastHoldForOther=@1300:-163 parkingQueue=g7:220:-150 a:6,7",
                        "Dep_12_N L turn1=g1:220:-200 turn2 turn3=@-60:300 holdShortLine p:1-4 | changeArrowDirection3 changeArrowDirectionDown",
                        "Dep_12_S L apronTurn1=@2000:-163 holdForOther=@1900:-163 pastHoldForOther=@1900:163 turn1 turn2 " +
                            "turn3=@-60:300 holdShortLine p:6,7 | changeArrowDirection3 changeArrowDirectionDown",
                        "Dep_30_N R apronTurn1=g2:220:80 turn1=g4:220:200 turn2=@-60:300 holdShortLine p:1-4,6-9 " +
                            "| apronTurn2 apronTurn3 apronTurn4 holdForOther pastHoldForOther changeArrowDirection1 changeArrowDirectionDown",
                        "Dep_30_S L apronTurn1=@-60:300 holdShortLine p:6,7",
                    };
                    return f;
            }
            return null;
        }
    }
}
