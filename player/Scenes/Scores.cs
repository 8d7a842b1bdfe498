// The score scenes: LocalHighScores (best scores and awards), CareerStats, CareerStatsExplained and SubmitScore,
// each holding the objects and inspector references its script looks up. A badge is a
// label standing for its art; the greyed-out copy LocalHighScores hides once the award is earned lies on it.
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;
using static Player.Kit;

namespace Player.Scenes
{
    /// <summary>
    /// Builds the four score scenes and registers them with Runtime. Each scene adds one script to
    /// a new canvas and fills that script's fields, mostly through Field, with names built from an
    /// airport key and a mode, stat or award. For example, LocalHighScores receives "jamaica_cp"
    /// while CareerStats receives "kingston_planes". The airports table supplies both spellings and
    /// the shown title, and its order sets the row order in both grids.
    /// </summary>
    static class Scores
    {
        public static void Register()
        {
            Runtime.RegisterScene("LocalHighScores", LocalHighScoresScene);
            Runtime.RegisterScene("CareerStats", CareerStatsScene);
            Runtime.RegisterScene("CareerStatsExplained", CareerStatsExplainedScene);
            Runtime.RegisterScene("SubmitScore", SubmitScoreScene);
        }

        /// Sets the inspector field of that name on a script.
        static void Field(object script, string name, object value) => script.GetType().GetField(name).SetValue(script, value);

        // the airports as LocalHighScores keys them, and as CareerStats names them
        static readonly (string key, string career, string title)[] airports =
        {
            ("jamaica", "kingston", "KINGSTON"), ("ontario", "toronto", "TORONTO ISLAND"), ("castlegar", "castlegar", "CASTLEGAR"),
            ("boston", "boston", "BOSTON"), ("rockymt", "rockymt", "ROCKY MOUNTAIN"), ("newyork", "laguardia", "LAGUARDIA"),
            ("vancouver", "vancouver", "VANCOUVER"), ("losangeles", "losangeles", "LOS ANGELES"), ("seattle", "seattle", "SEATTLE"),
            ("gibraltar", "gibraltar", "GIBRALTAR"), ("sandiego", "sandiego", "SAN DIEGO"), ("dallas", "dallas", "DALLAS"),
        };

        /// A badge with its greyed-out copy lying on it; returns the copy.
        static GameObject Badge(GameObject parent, string name, string label, float x, float y)
        {
            GameObject badge = Text(parent, name, label, x, y).gameObject;
            // The copy is a child text reading "locked" on the badge text. Only the copy is
            // returned, so callers hand the script that GameObject rather than the badge.
            return Text(badge, "BW" + name, "locked").gameObject;
        }

        static void LocalHighScoresScene()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<LocalHighScores>();
            canvas.AddComponent<mobile_localHighScores>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "title", "HIGH SCORES AND AWARDS", 0, 500);
            // modes and headings pair up by index. The mode code both finishes each score field
            // name and names its column.
            string[] modes = { "cp", "bt", "tt", "m100" }, headings = { "CONTINUOUS PLAY", "BUILDING TRAFFIC", "TIME TRIAL", "MOVE 100" };
            string[] awards = { "AM", "BT", "CP", "move100", "TT" }, awardLabels = { "AIRPORT MADNESS", "BUILDING TRAFFIC", "CONTINUOUS PLAY", "MOVE 100", "TIME TRIAL" };
            GameObject head = Node(canvas, "headings", 0, 440, 1900, 50);
            for (int m = 0; m < modes.Length; m++) Text(head, modes[m], headings[m], -500 + m * 200, 0);
            Text(head, "awards", "AWARDS", 600, 0);
            for (int i = 0; i < airports.Length; i++)
            {
                string key = airports[i].key;
                GameObject row = Node(canvas, key, 0, 380 - i * 62, 1900, 56);
                Text(row, "name", airports[i].title, -800, 0);
                // Columns start at x -500 and are 200 apart. Rows start at y 380 and step down 62,
                // so the twelfth airport's row is at 380 - 11*62 = -302. Each score Text goes to a
                // field such as "boston_tt".
                for (int m = 0; m < modes.Length; m++) Field(ui, key + "_" + modes[m], Text(row, key + "_" + modes[m], "", -500 + m * 200, 0));
                // The greyed copy of each award goes to a field named BW, then the award, then the
                // key, such as "BWmove100newyork". Badges start at x 300 and are 150 apart.
                for (int a = 0; a < awards.Length; a++) Field(ui, "BW" + awards[a] + key, Badge(row, awards[a] + key, awardLabels[a], 300 + a * 150, 0));
            }
            GameObject fire = Node(canvas, "castlegar_fire", 0, -390, 1900, 50);
            Text(fire, "name", "CASTLEGAR FIRE", -800, 0);
            ui.castlegar_fire_reg = Text(fire, "castlegar_fire_reg", "", -500, 0);
            ui.castlegar_fire_large = Text(fire, "castlegar_fire_large", "", -300, 0);
            GameObject general = Node(canvas, "general", 0, -450, 1900, 50);
            (string name, string label)[] more =
            {
                ("landing", "FIRST LANDING"), ("takeoff", "FIRST TAKEOFF"), ("fire", "FIRE"), ("crash1", "FIRST CRASH"),
                ("crash10", "10 CRASHES"), ("crash25", "25 CRASHES"), ("crash50", "50 CRASHES"), ("crash100", "100 CRASHES"),
            };
            // The eight general badges run from x -800 in steps of 220, ending at 740, and fill
            // fields such as "BWcrash25".
            for (int a = 0; a < more.Length; a++) Field(ui, "BW" + more[a].name, Badge(general, more[a].name, more[a].label, -800 + a * 220, 0));
            Button(canvas, "CareerStats", "CAREER STATS", ui.selectCareerStats, 500, -510);
            Button(canvas, "Back", "BACK", ui.selectIntro, -800, -510);
        }

        static void CareerStatsScene()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<CareerStats>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "title", "CAREER STATS", 0, 500);
            string[] stats = { "planes", "crashes", "ppc", "time", "competence", "ranklevel", "ranklevelexp" };
            string[] headings = { "PLANES", "CRASHES", "PLANES PER CRASH", "TIME", "COMPETENCE %", "RANK", "" };
            (string name, string label)[] badges = { ("o", "TRAINEE"), ("p", "PROBATION"), ("r", "QUALIFIED"), ("t", "INSTRUCTOR"), ("b", "SUPERVISOR") };
            GameObject head = Node(canvas, "headings", 0, 440, 1900, 50);
            // The loop stops one short, so ranklevelexp gets no heading column, matching its empty
            // heading.
            for (int s = 0; s < headings.Length - 1; s++) Text(head, stats[s], headings[s], -550 + s * 180, 0);
            for (int i = 0; i < airports.Length; i++)
            {
                string key = airports[i].career;
                GameObject row = Node(canvas, key, 0, 380 - i * 62, 1900, 56);
                Text(row, "name", airports[i].title, -800, 0);
                // Every row fills all seven stat fields, such as "seattle_competence". The five
                // rank badges all sit at x 800 and go to fields such as "seattle_t_badge" as
                // GameObjects.
                for (int s = 0; s < stats.Length; s++) Field(ui, key + "_" + stats[s], Text(row, key + "_" + stats[s], "", -550 + s * 180, 0));
                foreach (var (name, label) in badges) Field(ui, key + "_" + name + "_badge", Text(row, key + "_" + name + "_badge", label, 800, 0).gameObject);
            }
            // The total row goes just below the last airport: 380 - 12*62 = -364.
            GameObject total = Node(canvas, "total", 0, 380 - airports.Length * 62, 1900, 56);
            Text(total, "name", "TOTAL", -800, 0);
            // Only the first five stats, from planes to competence, get a total; there is no
            // total_ranklevel or total_ranklevelexp.
            for (int s = 0; s < 5; s++) Field(ui, "total_" + stats[s], Text(total, "total_" + stats[s], "", -550 + s * 180, 0));
            Button(canvas, "Back", "BACK", ui.selectIntro, -800, -500);
            Button(canvas, "Explanation", "HOW IT WORKS", ui.selectExplanation, 800, -500);
        }

        static void CareerStatsExplainedScene()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<CareerStatsExplained>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "title", "CAREER STATS EXPLAINED", 0, 450);
            Text(canvas, "Text", "Your rank at each airport rises with the planes you move there: trainee, probation from 125, qualified from 250, "
                + "instructor from 375, supervisor from 500, a level every 25. Competence weighs the planes you move against your crashes.", 0, 250);
            Button(canvas, "Back", "BACK", ui.selectBack, -800, -450);
            Button(canvas, "RadarReset", "RESET RADAR AND ASDE SCREENS", ui.RadarReset, 0, -300);
            Button(canvas, "Erase", "ERASE ALL DATA", ui.selectErase, 0, -400);
            // The confirmation panel is kept in ui.panel, and its ERASE and CANCEL buttons call
            // selectDelete and selectCancel.
            ui.panel = Panel(canvas, "ErasePanel", 0, 0, 800, 400);
            Text(ui.panel, "Text", "Erase all scores, awards, stats and settings? This cannot be undone.", 0, 100);
            Button(ui.panel, "Delete", "ERASE", ui.selectDelete, -150, -100);
            Button(ui.panel, "Cancel", "CANCEL", ui.selectCancel, 150, -100);
        }

        static void SubmitScoreScene()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<SubmitScore>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "title", "SUBMIT YOUR SCORE", 0, 400);
            ui.youScoredWordsTextField = Text(canvas, "youScored", "YOU SCORED", 0, 250);
            ui.pointsTextField = Text(canvas, "points", "", 0, 180);
            ui.pointsWordTextField = Text(canvas, "pointsWord", "", 0, 120);
            ui.inputField = Input(canvas, "InputField", 0, 0);
            // This relies on Input having made a "Placeholder" child with a UI.Text; otherwise
            // Find returns null and the text cannot be set.
            ui.inputField.transform.Find("Placeholder").GetComponent<Text>().text = "Enter your name";
            Button(canvas, "Submit", "SUBMIT", ui.submit, 0, -120);
            Button(canvas, "Back", "MAIN MENU", ui.selectIntro, -800, -450);
        }
    }
}
