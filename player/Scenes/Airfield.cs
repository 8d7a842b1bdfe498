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
    /// <summary>
    /// Builds the named waypoint objects for one airport from the tables below. The root and child
    /// names must match what the path classes look up.
    /// </summary>
    static class Airfield
    {
        /// <summary>
        /// Circuit height is in metres. Glide is the rise per metre before the threshold: 4000 m
        /// out gives 4000 × 0.14545 + 11 = 592.8 m.
        /// </summary>
        const float CircuitHeight = 800, Glide = 0.14545f;

        /// <summary>
        /// Headings run clockwise from +z toward +x, so 90 gives (1, 0, 0). Dir(h - 90) points left
        /// of h and Dir(h + 90) points right.
        /// </summary>
        static Vector3 Dir(float heading) => new Vector3(Mathf.Sin(heading * Mathf.Deg2Rad), 0, Mathf.Cos(heading * Mathf.Deg2Rad));

        class Runway { public Vector3 threshold; public float heading, len, exit; }

        class Field
        {
            public readonly Dictionary<string, Runway> runways = new Dictionary<string, Runway>();
            public readonly Dictionary<int, (Vector3 p, float h)> gates = new Dictionary<int, (Vector3, float)>();
            public string[] roots;
            /// <summary>
            /// height is the circuit altitude and circuit scales every circuit and climb-out
            /// distance. align is how far gateAlign lies from gateStop, and push is how far
            /// pushbackStop lies from it.
            /// </summary>
            public float height = CircuitHeight, circuit = 1, align = 220, push = 160;
        }

        // "12/30 x z heading length exit[/exit]": the threshold of the first designator, the other at the far end;
        // the exit lies that far from each threshold.
        static void Runways(Field f, params string[] lines)
        {
            foreach (string line in lines)
            {
                string[] a = line.Split(' ');
                // Invariant culture lets "3141.9" parse the same under any locale.
                float x = F(a[1]), z = F(a[2]), h = F(a[3]), len = F(a[4]);
                string[] d = a[0].Split('/'), exit = a[5].Split('/');
                var t = new Vector3(x, 0, z);
                f.runways[d[0]] = new Runway { threshold = t, heading = h, len = len, exit = F(exit[0]) };
                // The second designator gets the far threshold, the reverse heading and the last
                // exit value, so a single exit value serves both ends. For "12/30 … 112.5 4000",
                // 30's threshold lies 4000 m along 112.5° from 12's, with heading 292.5°. A lone
                // designator such as "04L" defines one runway only.
                if (d.Length > 1) f.runways[d[1]] = new Runway { threshold = t + Dir(h) * len, heading = h + 180, len = len, exit = F(exit[exit.Length - 1]) };
            }
        }

        // "n x z heading; ..." the gate points of createGatedPlanes (where the nose stops) and headings.
        static void Gates(Field f, string table)
        {
            foreach (string g in table.Split(';'))
            {
                string[] a = g.Trim().Split(' ');
                // A repeated gate number replaces the earlier entry.
                f.gates[int.Parse(a[0])] = (new Vector3(F(a[1]), 0, F(a[2])), F(a[3]));
            }
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        public static void Build(Airport airport)
        {
            Field f = Table(airport);
            if (f == null) return;
            // The mean of all gate points. The division needs at least one gate in every table.
            Vector3 centre = f.gates.Values.Aggregate(Vector3.zero, (s, g) => s + g.p) / f.gates.Count;
            // 60 km off in both x and z, far outside any field, so names placed here cannot fire.
            Vector3 nowhere = centre + new Vector3(60000, 0, 60000);
            foreach (string spec in f.roots)
            {
                var points = Root(f, spec, nowhere);
                var root = new GameObject(points.root);
                foreach (var (name, at) in points.children)
                {
                    var child = new GameObject(name);
                    // The root sits at the origin, so setting the world position after parenting
                    // also gives the local position.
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
            // Anything but "L" counts as right, so "R" and "-" behave the same.
            float side = tok[1] == "L" ? 1 : -1;
            var at = new Dictionary<string, Vector3>();
            var order = new List<string>();
            Runway r = null;
            if (name.StartsWith("Arr_") || name.StartsWith("Dep_"))
            {
                // Takes the digits and L/C/R after the prefix and stops at '_': "Arr_12_N" gives
                // "12" and "Arr_33L" gives "33L". A root without either prefix, such as "all",
                // gets no standard names and cannot use "@" anchors.
                string des = new string(name.Substring(4).TakeWhile(c => char.IsDigit(c) || c == 'L' || c == 'C' || c == 'R').ToArray());
                r = f.runways[des];
                // Standard names go in first, so later tokens with the same name replace them (for
                // example exit=@1040:40).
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
                        // A gate missing from the table lands at nowhere with heading 0.
                        var (p, h) = f.gates.TryGetValue(g, out var gate) ? gate : (nowhere, 0f);
                        // gateAlign lies align metres back against the gate heading. For gate 1 at
                        // 22.5° with align 220, that is the stop minus (84.2, 0, 203.3).
                        if (t[0] == 'a') { at["gateAlign" + g] = p - Dir(h) * f.align; at["gateStop" + g] = p; }
                        else at["pushbackStop" + g] = p - Dir(h) * f.push;
                    }
                    continue;
                }
                string[] kv = t.Split('=');
                Vector3? anchor = kv.Length > 1 ? Anchor(f, r, side, kv[1], nowhere) : (Vector3?)null;
                // Extras after "|" are not visited. Unanchored extras go to nowhere, and each one
                // is written at once, so a later token with the same name replaces it.
                if (extra) at[kv[0]] = anchor ?? nowhere;
                else route.Add((kv[0], anchor ?? (at.TryGetValue(kv[0], out var known) ? known : (Vector3?)null)));
            }
            // unanchored route names lie evenly between their anchored neighbours
            for (int i = 0; i < route.Count; i++)
            {
                // Route points are written after all tokens, so they win over a: and p: entries.
                // In Seattle's "all", gateAlign7, pushbackStop7 and pushbackStop12 win this way.
                if (route[i].p != null) { at[route[i].name] = route[i].p.Value; continue; }
                // The entry before a gap must have a point, and some later entry must too. A route
                // that starts or ends unresolved runs out of range.
                int a = i - 1, b = i + 1;
                while (route[b].p == null) b++;
                for (int k = i; k < b; k++)
                    route[k] = (route[k].name, Vector3.Lerp(route[a].p.Value, route[b].p.Value, (k - a) / (float)(b - a)));
                at[route[i].name] = route[i].p.Value;
            }
            return (name, at.Select(kv => (kv.Key, kv.Value)).ToList());
        }

        /// <summary>
        /// "1-4,6-9" gives 1 to 4 and 6 to 9, and "6,7" gives 6 and 7. A range must ascend, or the
        /// count goes negative and Range throws.
        /// </summary>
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
            // "@1450:163" becomes "@:1450:163", so it splits into the same three parts as
            // "12:1450:163".
            if (s[0] == '@') s = "@:" + s.Substring(1);
            string[] a = s.Split(':');
            if (a[0][0] == 'g')
            {
                var (p, h) = f.gates[int.Parse(a[0].Substring(1))];
                // d goes back against the gate heading and l goes to the right of it. A negative
                // d, as in g6:-100:0, lies ahead of the gate's nose.
                return p - Dir(h) * F(a[1]) + Dir(h + 90) * F(a[2]);
            }
            Runway r = a[0] == "@" ? own : f.runways[a[0]];
            float o = a[0] == "@" ? side : 1;
            // For Kingston 12, "@1450:163" on side L is the threshold + 1450·(0.924, 0, -0.383) +
            // 163·(0.383, 0, 0.924), which gives (4543.9, 0, 5142.6).
            return r.threshold + Dir(r.heading) * F(a[1]) + Dir(r.heading - 90) * (o * F(a[2]));
        }

        // The names every arrival or departure root of runway r has, on side `side` (+1 left of its heading).
        static void Standard(Field f, Runway r, float side, bool arrival, Dictionary<string, Vector3> at)
        {
            // n points to the root's side: left when side is +1, right when it is -1.
            Vector3 u = Dir(r.heading), left = Dir(r.heading - 90), n = left * side, t = r.threshold;
            float c = f.circuit;
            Vector3 Air(Vector3 p, float y) => new Vector3(p.x, y, p.z);
            // A point d metres before the threshold, on the glide slope. final3 at 1200 m sits at
            // 185.5 m height.
            Vector3 Slope(float d) => Air(t - u * d, d * Glide + 11);
            if (arrival)
            {
                foreach (var (k, s) in new[] { ("l", 1f), ("r", -1f) })
                {
                    // l points lie to the left (s = 1) and r points to the right. The downwind
                    // ends are 2500·c aside at 5200·c and 6000·c back, and the final turns are
                    // 700·c aside and 5300·c back.
                    at[k + "d"] = Air(t - u * 5200 * c + left * (s * 2500 * c), f.height);
                    at[k + "b"] = Air(t - u * 6000 * c + left * (s * 2500 * c), f.height);
                    at["final" + k.ToUpper() + "b"] = Air(t - u * 5300 * c + left * (s * 700 * c), f.height);
                }
                at["final"] = Slope(4000 * c);
                at["final2"] = Slope(2500 * c);
                at["final3"] = Slope(1200 * c);
                at["threshold"] = t;
                at["delayDeceleration"] = t + u * 600;
                // Deceleration starts 250 m before the exit, so an exit at 1300 gives 1050. Exits
                // under 250 m would put it behind the threshold.
                at["decelerateForExit"] = t + u * (r.exit - 250);
                at["exit"] = t + u * r.exit + n * 40;
                // The go-around ends 9000·c beyond the far end, at circuit height.
                at["goAroundEndOfPath"] = Air(t + u * (r.len + 9000 * c), f.height);
            }
            else
            {
                // Hold short lies 40 m before the threshold and 180 m to the root's side, on the
                // ground.
                at["holdShortLine"] = t - u * 40 + n * 180;
                at["pastHoldShortLine"] = t - u * 30 + n * 120;
                at["turnToLineUp"] = t + n * 55;
                at["lineUp"] = t + u * 60;
                at["accelerate"] = t + u * 250;
                at["rotate_s"] = t + u * 900;
                at["rotate_m"] = t + u * 1500;
                at["rotate_l"] = t + u * 2100;
                // The departure turn is 4000·c past the far end. The two path ends fan out 30°
                // either side of the heading for another 8000·c.
                Vector3 turn = t + u * (r.len + 4000 * c);
                at["departureTurn"] = Air(turn, f.height);
                at["endOfPath1"] = Air(turn + Dir(r.heading - 30) * 8000 * c, f.height);
                at["endOfPath2"] = Air(turn + Dir(r.heading + 30) * 8000 * c, f.height);
                // Castlegar's fire fighters circle back to the circuit on the root's side over the fire
                at["crosswind"] = Air(t + u * (r.len + 1500) + n * 1500, 700);
                // These stay at a fixed 700 m and fixed distances; the circuit scale does not
                // apply to them.
                at["downwind"] = Air(t + u * (r.len + 500) + n * 3000, 700);
                at["drop"] = Air(t + u * (r.len / 2) + n * 3000, 700);
                at["arrive"] = Air(t - u * 1500 + n * 3000, 700);
            }
        }

        // Boston's paths, also flown at Gibraltar, San Diego and Dallas: q1/q2 the parking queues of gates 1-5 and 6-9
        static string[] BostonRoots(string q1, string q2, string turns, params string[] routes)
        {
            // Every departure ends with the apron turns and the pushback stops of gates 1 to 9.
            // The unused names are placed as extras, far off.
            string chain = turns + " p:1-9", unused = " holdForOther1 pastHoldForOther1 holdForOther2 pastHoldForOther2 makeAircraftATaxiShort";
            // Each route must begin with its root name and a space, or First throws. The Arr_33L
            // and Dep_33L templates give no side, so their route text starts with it.
            string R(string name) => routes.First(r => r.StartsWith(name + " ")).Substring(name.Length + 1);
            return new[]
            {
                "Arr_04L L exit " + R("Arr_04L") + " parkingQueue=" + q1 + " a:1-5",
                "Arr_04R L exit makeAircraftATaxiShort " + R("Arr_04R") + " parkingQueue=" + q2 + " a:6-9",
                "Arr_09 L exit makeAircraftATaxiShort " + R("Arr_09") + " parkingQueue=" + q1 + " a:1-5",
                "Arr_27 R exit " + R("Arr_27") + " parkingQueue=" + q1 + " a:1-5",
                "Arr_32 R exit " + R("Arr_32") + " parkingQueue=" + q2 + " a:6-9 | changeArrowDirection1 changeArrowDirectionDown",
                "Arr_33L " + R("Arr_33L") + " parkingQueue=" + q1 + " a:1-5",
                "Dep_04L L " + R("Dep_04L") + " holdShortLine" + chain + " |" + unused + " turn4",
                "Dep_04R L " + R("Dep_04R") + " holdShortLine" + chain + " |" + unused,
                "Dep_09 L " + R("Dep_09") + " holdShortLine" + chain + " |" + unused + " turn4",
                "Dep_27 R " + R("Dep_27") + " holdShortLine" + chain + " | changeArrowDirection3 changeArrowDirectionDown",
                "Dep_32 R " + R("Dep_32") + " holdShortLine" + chain + " | changeArrowDirection1 changeArrowDirectionDown holdForOther3 pastHoldForOther3" + unused,
                "Dep_33L " + R("Dep_33L") + " holdShortLine" + chain + " | changeArrowDirection3 changeArrowDirectionDown",
            };
        }

        /// <summary>
        /// Builds one airport's table. Airports without a case return null, and Build then creates
        /// nothing.
        /// </summary>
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
                    // The _N roots serve the north apron (gates 1-4) and the _S roots the south
                    // apron (gates 6-7).
                    f.roots = new[]
                    {
                        "Arr_12_N L exit turn1=@1450:163 parkingQueue=g1:220:-150 a:1-4",
                        "Arr_12_S R exit turn1=@1450:163 parkingQueue=g6:220:150 a:6,7",
                        "Arr_30_N R exit turn1=@1400:163 turn2 parkingQueue=g4:220:150 a:1-4 | holdForOther pastHoldForOther",
                        "Arr_30_S R exit=@1040:40 makeAircraftATaxiShort turn1=@1090:163 turn2 turn3 holdForOther=@1160:163 " +
                            "pastHoldForOther=@1180:-163 parkingQueue=g7:220:-150 a:6,7",
                        "Dep_12_N L turn1=g1:220:-200 turn2 turn3=@-60:300 holdShortLine p:1-4 | changeArrowDirection3 changeArrowDirectionDown",
                        "Dep_12_S L apronTurn1=@2000:-163 holdForOther=@1900:-163 pastHoldForOther=@1900:163 turn1 turn2 " +
                            "turn3=@-60:300 holdShortLine p:6,7 | changeArrowDirection3 changeArrowDirectionDown",
                        "Dep_30_N R apronTurn1=g2:220:80 turn1=g4:220:200 turn2=@-60:300 holdShortLine p:1-4,6-9 " +
                            "| apronTurn2 apronTurn3 apronTurn4 holdForOther pastHoldForOther changeArrowDirection1 changeArrowDirectionDown",
                        "Dep_30_S L apronTurn1=@-60:300 holdShortLine p:6,7",
                    };
                    return f;
                case Airport.Castlegar:
                    // the runway east of both aprons; a taxiway 250 m west of it; gates 6-8 where ForestFire parks
                    Runways(f, "34/16 1400 -3150 0 3300 2300/2100");
                    Gates(f, "1 785.15 -1029.5 270; 2 785.97 -1212.8 270; 3 787.11 -1392.7 270; 4 789.9 -1578.8 270; " +
                             "6 1025.3 -2335 90; 7 1025.3 -2478.4 90; 8 1025.3 -2644 90");
                    // regular arrivals turn off north of the aprons, departures taxi south of them; the fire fighters taxi
                    // forward out of gates 6-8 (they don't push back), in and out on lanes apart
                    string fighters = " pushbackStop6=g6:-100:0 pushbackStop7=g7:-100:0 pushbackStop8=g8:-100:0";
                    f.roots = new[]
                    {
                        "Arr_34 L exit turn1=@2300:250 parkingQueue=g1:220:200 a:1-4",
                        "Arr_16 R exit turn1=@2100:250 parkingQueue=g4:220:-200 a:1-4",
                        "Arr_34_F L decelerateForExit=@700:0 exit=@800:40 turn1=@1000:250 turn2 turn3 parkingQueue=g6:220:-185 a:6-8",
                        "Arr_16_F R exit=@2950:40 turn1=@2950:250 turn2 turn3 parkingQueue=g8:220:200 a:6-8",
                        "Dep_34 L turn1=@1450:250 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_34_F L" + fighters + " turn1=@300:250 turn2=@-60:300 holdShortLine",
                        "Dep_16 R turn1=@1050:250 turn2=@-60:300 holdShortLine p:1-4 | changeArrowDirection1 changeArrowDirectionDown",
                        "Dep_16_F R" + fighters + " turn1=@2300:250 turn2 turn3 turn4 turn5=@-60:300 holdShortLine " +
                            "| changeArrowDirection1 changeArrowDirectionDown",
                    };
                    return f;
                case Airport.TorontoIsland:
                    // 08/26 between the apron and the far ends of 15/33 and 06/24, which pass beyond its ends
                    Runways(f, "08/26 2868.1 4465.9 80 3550 1200", "15/33 7079.3 5817.7 150 3000 1800/2600", "24/06 2783.4 5009.4 240 3000 2300/2200");
                    Gates(f, "1 4290 5209 5; 2 4443 5238 350; 3 4620.6 5270.4 350; 4 4797.4 5301.8 350");
                    f.push = 260;   // the taxi line from gate 1 clears the aircraft parked at gates 2-4
                    f.roots = new[]
                    {
                        "Arr_06 R exit turn1=08:-200:270 parkingQueue=g1:220:-110 a:1-4",
                        "Arr_08 L exit turn1=@1280:200 turn2 parkingQueue=g1:220:-110 a:1-4",
                        "Arr_15 R exit makeAircraftATaxiShort holdForOther=08:4300:-150 pastHoldForOther=08:4300:150 turn1 parkingQueue=g4:220:135 a:1-4",
                        "Arr_24 L exit makeAircraftATaxiShort holdForOther=08:-300:-150 pastHoldForOther=08:-300:150 turn1 parkingQueue=g1:220:-110 a:1-4",
                        "Arr_26 R exit turn1=@1280:200 turn2 parkingQueue=g4:220:135 a:1-4",
                        "Arr_33 L exit turn1=08:3900:260 parkingQueue=g4:220:135 a:1-4",
                        "Dep_06 R turn1=08:-100:250 holdForOther=08:-300:150 pastHoldForOther=08:-300:-150 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_08 L turn1=g1:220:-200 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_15 R turn1=g4:220:200 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_24 L turn1=@-60:300 holdShortLine p:1-4",
                        "Dep_26 R turn1=g4:220:200 turn2=@-60:300 holdShortLine p:1-4 | changeArrowDirection1 changeArrowDirectionDown",
                        "Dep_33 L turn1=08:4050:260 holdForOther=08:4300:150 pastHoldForOther=08:4300:-150 turn2 turn3=@-60:300 holdShortLine p:1-4",
                    };
                    return f;
                case Airport.RockyMountain:
                    // 12L/30R and 12R/30L south-west of the apron, the outer one longer so both cross behind the
                    // other's traffic; 03/21 east of their ends
                    Runways(f, "12L/30R 12184.5 489.8 125 3600 1150/1100", "12R/30L 11353.0 522.7 125 5000 1300", "03/21 15851.7 -3164.4 35 3000 1500");
                    Gates(f, "1 13712.4 45.2 35; 2 13830.1 -121.6 35; 3 14017.6 -208.3 35; 4 14180.3 -331.53 35");
                    f.push = 260;   // gate 2 stands out of line
                    f.roots = new[]
                    {
                        "Arr_03 L exit turn1=12L:4800:560 turn2 parkingQueue=g4:220:145 a:1-4",
                        "Arr_21 R exit turn1=12L:4800:560 turn2 parkingQueue=g4:220:145 a:1-4",
                        "Arr_12L L exit turn1=@1250:200 parkingQueue=g1:220:-110 a:1-4",
                        "Arr_12R L exit makeAircraftATaxiShort holdForOther=12L:650:-190 pastHoldForOther=12L:650:170 turn1 parkingQueue=g1:220:-110 a:1-4",
                        "Arr_30R R exit turn1=@1200:210 parkingQueue=g4:220:145 a:1-4",
                        "Arr_30L R exit makeAircraftATaxiShort holdForOther=12L:2950:-190 pastHoldForOther=12L:2950:170 turn1 parkingQueue=g4:220:145 a:1-4",
                        "Dep_03 L turn1=12L:4850:360 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_12L L turn1=@-60:300 holdShortLine p:1-4",
                        "Dep_12R L turn1=12L:-250:300 holdForOther=12L:-300:150 pastHoldForOther=12L:-300:-150 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_21 R turn1=12L:2300:310 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_30L R turn1=12L:3750:300 holdForOther=12L:3900:150 pastHoldForOther=12L:3900:-150 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_30R R turn1=@-60:300 holdShortLine p:1-4",
                    };
                    return f;
                case Airport.Vancouver:
                    // water lanes north and east of the float docks; 17/35 crosses 09/27's line beyond its east end,
                    // a smaller, lower circuit for the slow float planes
                    Runways(f, "09/27 4300 6300 90 2000 1000", "35/17 7600 5000 350 2000 1600");
                    Gates(f, "1 4759.8 5441.8 223; 2 4717.6 5484.6 223; 3 4634.5 5559.3 223; 4 4600.8 5594.2 223");
                    // The float circuit runs at 480 m with 0.6 scale. The downwind turn is 3120 m
                    // back and 1500 m aside, and final is 2400 m out at 360.1 m.
                    f.height = 480;
                    f.circuit = 0.6f;
                    // Each dock's second align point lies 110 m behind the dock.
                    string docks = " parkingQueue=g2:450:60 gateAlign1B=g1:110:0 gateAlign2B=g2:110:0 gateAlign3B=g3:110:0 gateAlign4B=g4:110:0 a:1-4";
                    f.roots = new[]
                    {
                        "Arr_09 R exit makeAircraftATaxiShort holdForOther=09:900:-200 pastHoldForOther=09:850:-300" + docks + " | changeArrowDirection5 changeArrowDirectionDown",
                        "Arr_17 R exit turn1=09:2400:-850" + docks,
                        "Arr_27 L exit turn1=09:900:-250" + docks,
                        "Arr_35 L exit makeAircraftATaxiShort holdForOther=09:2650:150 pastHoldForOther=09:2650:-150" + docks,
                        "Dep_09 R apronTurn1=g2:250:0 apronTurn2=g4:220:150 turn1=@-60:300 holdShortLine p:1-4 " +
                            "| changeArrowDirection1 changeArrowDirectionDown holdForOther pastHoldForOther turn2",
                        "Dep_17 R apronTurn1=g1:300:-150 holdForOther=09:2650:-150 pastHoldForOther=09:2650:150 turn1=@-60:300 holdShortLine p:1-4 " +
                            "| apronTurn2 apronTurn3 changeArrowDirection2 changeArrowDirectionDown turn2",
                        "Dep_27 L apronTurn1=g1:300:-150 holdForOther=09:1700:-300 pastHoldForOther=09:1850:-250 turn1=@-60:300 holdShortLine p:1-4 " +
                            "| apronTurn2 apronTurn3 turn2",
                        "Dep_35 L turn1=@-60:300 holdShortLine p:1-4 | changeArrowDirection4 changeArrowDirectionDown",
                    };
                    return f;
                case Airport.LosAngeles:
                    // 24L/06R and 25R/07L 250 m outside the terminal's north and south taxi lanes, 24R/06L and 25L/07R
                    // 450 m further out; arrivals queue at the terminal's north-west and south-west corners
                    Runways(f, "24L/06R 16923.4 -4080 263 3000 1400", "24R/06L 16967.8 -3621.1 263 3200 1400",
                        "25R/07L 17154.7 -5963.8 263 3000 1400", "25L/07R 17308.8 -6398.3 263 3200 1400");
                    Gates(f, "1 16689.3 -4581 173; 2 16379.8 -4621 173; 3 16058.44 -4661.29 173; 4 15716.2 -4972.6 83; 5 15738.4 -5172.8 83; " +
                             "6 15764.32 -5390.09 83; 7 16199.22 -5617.03 353; 8 16509.1 -5567.7 353; 9 16825 -5528.8 353");
                    f.push = 260;   // the taxi line from gate 1 clears the aircraft parked at gates 2-3
                    string north = " parkingQueue=06R:1471:-250 turn3=06R:1850:-250 gateBank1=06R:1471:-488 a:1-5",
                        south = " parkingQueue=07L:1471:250 turn3=07L:1850:250 gateBank1=07L:1471:490 a:6-9",
                        early = " decelerateForExit_early=@750:0 exit_early=@1000:40";
                    f.roots = new[]
                    {
                        "Arr_24L L exit parkingQueue=06R:1471:-250" + early + " turn1_early=06R:1950:-150 turn2_early" + north,
                        "Arr_24R L exit makeAircraftATaxiShort holdForOther=06R:1650:200 pastHoldForOther=06R:1650:-178 parkingQueue=06R:1471:-250" +
                            early + " makeAircraftATaxiShort_early holdForOther_early=06R:2050:200 pastHoldForOther_early=06R:2050:-150 turn1_early turn2_early" + north,
                        "Arr_06R R exit turn1=06R:1450:-150" + north + early + " turn1_early=06R:1100:-150 turn2_early parkingQueue=06R:1471:-250",
                        "Arr_06L R exit makeAircraftATaxiShort holdForOther=06R:1350:200 pastHoldForOther=06R:1350:-178 turn1 turn2 parkingQueue=06R:1471:-250" +
                            early + " makeAircraftATaxiShort_early holdForOther_early=06R:950:200 pastHoldForOther_early=06R:950:-150 turn1_early turn2_early" + north,
                        "Arr_25R R exit parkingQueue=07L:1471:250" + early + " turn1_early=07L:1950:150 turn2_early" + south + " turn1=07L:1471:490",
                        "Arr_25L R exit makeAircraftATaxiShort holdForOther=07L:1650:-200 pastHoldForOther=07L:1650:150 turn1 parkingQueue=07L:1471:250" +
                            early + " makeAircraftATaxiShort_early holdForOther_early=07L:2050:-200 pastHoldForOther_early=07L:2050:150 turn1_early turn2_early" +
                            south + " turn2=07L:1471:490",
                        "Arr_07L L exit turn1=07L:1450:140" + south + early + " turn1_early=07L:1100:150 turn2_early parkingQueue=07L:1471:250",
                        "Arr_07R L exit makeAircraftATaxiShort holdForOther=07L:1350:-200 pastHoldForOther=07L:1350:150 turn1 turn2 parkingQueue=07L:1471:250" +
                            early + " makeAircraftATaxiShort_early holdForOther_early=07L:950:-200 pastHoldForOther_early=07L:950:150 turn1_early turn2_early" + south,
                        "Dep_24L L turn1=06R:1471:-250 turn2=@-60:300 holdShortLine p:1-6",
                        "Dep_24R L turn1=06R:1471:-250 turn2=06R:3150:-310 holdForOther=06R:3300:-150 pastHoldForOther=06R:3300:150 holdShortLine p:1-6",
                        "Dep_06R R turn2=07L:1250:305 turn3=07L:1250:700 turn4=06R:1250:-500 turn1=@-60:300 holdShortLine p:1-9",
                        "Dep_06L R turn2=07L:1250:305 turn3=07L:1250:700 turn4=06R:1250:-500 turn1=06R:200:-300 holdForOther=06R:-300:-150 " +
                            "pastHoldForOther=06R:-300:150 holdShortLine p:1-9",
                        "Dep_07L L turn1=06R:1200:-310 turn2=@-60:300 holdShortLine p:1-9",
                        "Dep_07R L turn1=06R:1200:-310 turn2=07L:100:300 holdForOther=07L:-300:150 pastHoldForOther=07L:-300:-150 holdShortLine p:1-9",
                        "Dep_25R R turn1=07L:1350:160 turn2 turn3=@-60:300 holdShortLine p:4-9",
                        "Dep_25L R turn1=07L:1350:160 turn2 turn3=07L:3150:310 holdForOther=07L:3300:150 pastHoldForOther=07L:3300:-150 holdShortLine p:4-9",
                    };
                    return f;
                case Airport.LaGuardia:
                    // 04/22 north-west of the two terminals, 13/31 north-east of them; 13/31 crosses 04/22's line 600 m
                    // beyond its end, so arrivals on 31 and departures from 13 cross 04/22's extended centreline
                    Runways(f, "04/22 12121.3 -2209 32 3000 1400", "13/31 13011.3 1479.9 122 3000 1400/2200");
                    Gates(f, "1 13835.3 -837 73; 2 13776.5 -626 87; 3 13836.2 -518.3 166; 4 13948.1 -591.7 226; " +
                             "6 14353.8 -591.9 136; 7 14464.5 -545.1 203; 8 14503.3 -663.6 288; 9 14433.2 -847.3 280");
                    // Every pushback stop here is 220 m from its gate.
                    f.push = 220;
                    f.roots = new[]
                    {
                        "Arr_22_W L exit turn1=04:1500:-350 turn2 parkingQueue=04:2600:-300 gateAlign1B=04:1950:-350 a:1-4",
                        "Arr_04_W R exit makeAircraftATaxiShort turn1=04:1650:-250 holdForOther=04:1950:-250 pastHoldForOther=04:2200:-260 parkingQueue=04:2600:-300 gateAlign1B=04:1950:-350 a:1-4",
                        "Arr_13_W R exit turn1=04:3350:-250 turn2 parkingQueue=04:2600:-300 gateAlign1B=04:1950:-350 a:1-4",
                        "Arr_31_W L exit makeAircraftATaxiShort turn1=04:3400:300 holdForOther=04:3400:150 pastHoldForOther=04:3400:-150 parkingQueue=04:2000:-200 gateAlign4B=04:2700:-450 a:1-4",
                        "Arr_22_E L exit turn1=04:3200:-450 parkingQueue=04:2900:-1400 apronTurn1=04:2950:-800 a:6-9",
                        "Arr_04_E R exit makeAircraftATaxiShort turn1=04:1650:-250 holdForOther=04:1950:-250 pastHoldForOther=04:2200:-260 turn2=04:2850:-270 turn3=04:3200:-550 turn4 parkingQueue=04:2900:-1400 apronTurn1=04:2950:-800 a:6-9",
                        "Arr_13_E R exit turn1=04:3200:-850 parkingQueue=04:2900:-1400 apronTurn1=04:2950:-800 a:6-9",
                        "Dep_04_W R gateAlign4B=04:2600:-350 turn1=@-60:300 holdShortLine p:1-4",
                        "Dep_13_W R apronTurn1=04:2050:-250 apronTurn2=04:2600:-250 gateAlign3B=04:2600:-330 apronTurn3=04:2750:-300 turn1=04:3150:-250 holdForOther=04:3400:-150 pastHoldForOther=04:3400:150 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_22_W L apronTurn1=04:2050:-250 apronTurn2=04:2600:-250 turn1=04:2700:-260 holdForOther=04:2800:-270 pastHoldForOther=04:2900:-285 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_31_W L apronTurn1=04:2050:-250 apronTurn2=04:2600:-250 apronTurn3=04:2900:-400 turn1=04:3150:-650 turn2=@-60:300 holdShortLine p:1-4",
                        "Dep_04_E R apronTurn1=04:3000:-1300 apronTurn3=04:2650:-1600 apronTurn2=04:2800:-350 turn1=@-60:300 holdShortLine p:6-9",
                        "Dep_13_E R apronTurn1=04:3000:-1300 apronTurn2=04:3000:-850 apronTurn3=04:3100:-450 turn1=04:3250:-300 holdForOther=04:3400:-150 pastHoldForOther=04:3400:150 turn2=@-60:300 holdShortLine p:6-9",
                        "Dep_22_E L apronTurn1=04:2950:-800 turn1=04:3300:-1000 turn2=04:3300:-700 turn3=04:3250:-500 holdForOther=04:3190:-430 pastHoldForOther=04:3130:-365 turn4=@-60:300 holdShortLine p:6-9",
                        "Dep_31_E L apronTurn1=04:2950:-800 turn1=04:3300:-1000 turn2=@-60:300 holdShortLine p:6-9",
                    };
                    return f;
                case Airport.Seattle:
                    // three parallel runways 450 m apart west of the concourse; the "outer" taxiway 250 m east of 16L/34R
                    // from outer2 (south) to outer8 (north), outer9-14 and inner1-2 around the concourse's north end
                    Runways(f, "16L/34R 14700 2500 180.221 3500 3200/3300", "16C/34C 14250 2500 180.221 3500 3200/3300",
                        "16R/34L 13800 2500 180.221 3500 3200/3300");
                    Gates(f, "1 15910.04 -367.87 90; 2 15908.86 -159.73 90; 3 15803.3 113.7 46; 4 15672.2 245 46; 5 15614.66 365.61 98; " +
                             "6 15712.4 490.2 133; 7 15845.16 625.54 133; 8 15707 1006.4 45; 9 15578.9 1135.9 45; 10 15596.5 1260 135; " +
                             "11 15716.7 1287.9 225; 12 15844.3 1161.8 225");
                    const string southQueue = " parkingQueue=16L:3100:450", northQueue = " parkingQueue=34R:3100:-500";
                    // The "all" root has no runway and uses only anchored names, so nothing in it
                    // is interpolated.
                    f.roots = new[]
                    {
                        "all - outer1=34R:0:-250 outer2=34R:400:-250 outer3=34R:800:-250 outer4=34R:1250:-250 outer5=34R:1650:-250 " +
                            "outer6=34R:2050:-250 outer7=34R:2450:-250 outer8=34R:2850:-250 outer9=34R:3150:-450 outer10=34R:3000:-800 " +
                            "outer11=34R:2850:-1050 outer12=34R:2800:-650 outer13=34R:2650:-300 outer14=34R:3000:-1000 inner1=34R:2850:-450 " +
                            "inner2=34R:2950:-950 gateAlign7=g7:350:0 pushbackStop7=g7:350:0 pushbackStop12=g12:385:93 a:1-12 p:1-12",
                        "Arr_16L L exit turn1=16L:3250:250" + southQueue + " | makeAircraftATaxiShort turn2 turn3 turn4 holdForOther pastHoldForOther",
                        "Arr_16C L exit makeAircraftATaxiShort holdForOther3=16L:3250:-200 pastHoldForOther3=16L:3300:150 turn1=16L:3200:280" + southQueue +
                            " | turn2 turn3 turn4",
                        "Arr_16R L exit makeAircraftATaxiShort turn1=16L:3260:-720 turn2 holdForOther1=16L:3350:-650 pastHoldForOther1=16L:3350:-300 " +
                            "holdForOther2=16L:3350:-150 pastHoldForOther2=16L:3350:150" + southQueue + " | turn3 turn4",
                        "Arr_34R R exit turn1=34R:3200:-250" + northQueue + " | makeAircraftATaxiShort turn2 turn3 turn4 holdForOther pastHoldForOther",
                        "Arr_34C R exit makeAircraftATaxiShort holdForOther3=34R:3350:200 pastHoldForOther3=34R:3400:-150 turn1=34R:3300:-280 turn2" +
                            northQueue + " | turn3 turn4",
                        "Arr_34L R exit makeAircraftATaxiShort turn1=34R:3360:720 turn2 holdForOther1=34R:3450:650 pastHoldForOther1=34R:3450:300 " +
                            "holdForOther2=34R:3450:150 pastHoldForOther2=34R:3450:-150 turn3" + northQueue + " | turn4",
                        "Dep_16L L turn1=@-60:300 holdShortLine",
                        "Dep_16C L turn1=16L:-60:300 holdForOther=16L:-300:150 pastHoldForOther=16L:-300:-150 holdShortLine",
                        "Dep_16R L turn1=16L:-60:300 holdForOther1=16L:-300:150 pastHoldForOther1=16L:-300:-150 makeAircraftATaxiShort " +
                            "holdForOther2=16L:-300:-300 pastHoldForOther2=16L:-300:-600 turn2 turn3 holdShortLine",
                        "Dep_34R R turn3=34R:350:-700 turn1=34R:150:-280 turn2=@-60:300 holdShortLine",
                        "Dep_34C R turn1=34R:-60:-300 holdForOther=34R:-300:-150 pastHoldForOther=34R:-300:150 holdShortLine",
                        "Dep_34L R turn1=34R:-60:-300 holdForOther1=34R:-300:-150 pastHoldForOther1=34R:-300:150 makeAircraftATaxiShort " +
                            "holdForOther2=34R:-300:300 pastHoldForOther2=34R:-300:600 turn2 turn3 holdShortLine",
                    };
                    return f;
                case Airport.Boston:
                    // 09/27 south-east of the pier; 04L/04R north-east of it, their thresholds 900 m beyond 09/27 so 09
                    // arrivals cross under their approaches; 33L north-east and 32 south-west of the pier
                    Runways(f, "09/27 15300 -5900 74 3000 2000/2500", "04L 16441 -4859 24.4 3000 1300", "04R 17009 -4696 24.4 3000 1300",
                        "33L 15995 -5093 315.5 3000 1400", "32 15555 -7085 304.4 3000 1800");
                    Gates(f, "1 14444.9 -4705.4 208; 2 14589.5 -4790 208; 3 14736.9 -4876.6 208; 4 14879.6 -4957.3 208; 5 14994.2 -5051.3 224; " +
                             "6 14779.4 -5429.4 15; 7 14637.6 -5380.6 30; 8 14494.9 -5299.2 30; 9 14351.5 -5212.5 30");
                    // Gate align points lie 260 m from the gates and pushback stops 180 m from
                    // them.
                    f.align = 260;
                    f.push = 180;
                    // q1 and q2 are points on runway 09's left, where arrivals to gates 1-5 and
                    // 6-9 queue.
                    f.roots = BostonRoots("09:266:857", "09:-334:269", " apronTurn1=g5:180:-180 apronTurn2=g5:180:-450 apronTurn3=g6:180:180 apronTurn4=g6:180:450",
                        "Arr_04L turn1=09:1933:1794 turn2",
                        "Arr_04R turn1=09:2621:1909 turn2 holdForOther=09:2470:1731 pastHoldForOther=09:2242:1926 turn3=09:1884:1968 turn4=09:454:494",
                        "Arr_09 turn1=09:2000:250 turn2 holdForOther2=09:1908:350 pastHoldForOther2=09:1468:350 makeAircraftATaxiShort2 " +
                            "holdForOther3=09:1278:350 pastHoldForOther3=09:918:350 turn3=09:518:350",
                        "Arr_27 turn1=09:400:300 turn2",
                        "Arr_32 turn1=09:-1100:414 turn2",
                        "Arr_33L L exit turn1=09:207:1449 turn2",
                        "Dep_04L turn1=09:495:638 turn2 turn3=@-60:300",
                        "Dep_04R turn1=09:495:638 turn2=09:972:511 turn3=09:1296:236 turn4=@-60:300",
                        "Dep_09 turn1=09:48:350 turn2 turn3=@-60:300",
                        "Dep_27 turn1=09:495:638 turn2 turn3 holdForOther=09:520:952 pastHoldForOther=09:784:1095 turn4=@-60:300",
                        "Dep_32 turn1=09:-433:124 turn2=09:-550:-102 turn3=09:-207:-721 turn4=@-60:300",
                        "Dep_33L L turn1=09:495:638 turn2 turn3 turn4=09:495:274 holdForOther3 pastHoldForOther3 turn5=@-60:300");
                    return f;
                case Airport.Gibraltar:
                case Airport.SanDiego:
                case Airport.Dallas:
                    // Boston's paths around Los Angeles' terminal (createGatedPlanes uses LA's gate points there): its
                    // aprons open to the west; 09/27 south of the terminal, 04L/04R east of it, 32 and 33L to the west
                    Runways(f, "09/27 15000 -6800 74 4000 3750/3400", "04L 17678 -5318 24.4 3000 1300", "04R 18246 -5155 24.4 3000 1300",
                        "33L 13900 -4800 315.5 3000 1400", "32 14400 -5900 304.4 3000 1300");
                    Gates(f, "1 16689.3 -4581 173; 2 16379.8 -4621 173; 3 16058.44 -4661.29 173; 4 15716.2 -4972.6 83; 5 15738.4 -5172.8 83; " +
                             "6 15764.32 -5390.09 83; 7 16199.22 -5617.03 353; 8 16509.1 -5567.7 353; 9 16825 -5528.8 353");
                    f.align = 300;
                    f.push = 260;
                    // One queue point serves both gate groups here.
                    f.roots = BostonRoots("09:552:1381", "09:552:1381", " apronTurn1=09:743:1503 apronTurn2=09:455:1586 apronTurn3=09:647:1167 apronTurn4=09:358:1250",
                        "Arr_04L turn1=09:3285:2023 turn2=09:950:2588",
                        "Arr_04R turn1=09:4253:1947 turn2 holdForOther=09:4102:1770 pastHoldForOther=09:3873:1964 turn3=09:3285:2023 turn4=09:950:2588",
                        "Arr_09 turn1=09:3650:250 turn2 holdForOther2=09:3445:300 pastHoldForOther2=09:3045:300 makeAircraftATaxiShort2 " +
                            "holdForOther3=09:2834:300 pastHoldForOther3=09:2474:300 turn3=09:468:542",
                        "Arr_27 turn1=09:600:300 turn2",
                        "Arr_32 turn1=09:-990:2300 turn2",
                        "Arr_33L R exit turn1=09:-863:3511 turn2=09:30:2280",
                        "Dep_04L turn1=09:468:542 turn2=09:2143:218 turn3=@-60:300",
                        "Dep_04R turn1=09:468:542 turn2=09:2143:218 turn3=09:2895:236 turn4=@-60:300",
                        "Dep_09 turn1=09:303:1057 turn2 turn3=@-60:300",
                        "Dep_27 turn1=09:468:542 turn2 turn3 holdForOther=09:1044:377 pastHoldForOther=09:1237:322 turn4=@-60:300",
                        "Dep_32 turn1=09:187:1195 turn2 turn3 turn4=@-60:300",
                        "Dep_33L R turn1=09:139:1573 turn2 turn3 turn4=09:-149:2019 holdForOther3 pastHoldForOther3 turn5=@-60:300");
                    return f;
            }
            // Build treats null as "no waypoint objects".
            return null;
        }
    }
}
