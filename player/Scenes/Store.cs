// The free-version scenes: FreeVersion (key check, web purchase by price phase, the two free airports) and
// PlayingLimitedVersion (a free time trial or buy now), each with the objects and inspector references its
// script looks up. The in-app purchase objects sit in ChooseLevel (Menus.ChooseLevel).
using UnityEngine;
using UnityEngine.StandIn;
using static Player.Kit;

namespace Player.Scenes
{
    /// <summary>
    /// Builds two scenes in code: each builder makes a canvas, adds that scene's script to it and
    /// fills the script's fields with the objects it creates.
    /// </summary>
    static class Store
    {
        public static void Register()
        {
            // Each builder is stored under the scene name it is loaded by.
            Runtime.RegisterScene("FreeVersion", FreeVersion);
            Runtime.RegisterScene("PlayingLimitedVersion", PlayingLimitedVersion);
        }

        static void FreeVersion()
        {
            GameObject canvas = Canvas();
            // The script is added before any element, so its methods (ui.buyNow, ui.unlock and the
            // rest) can be bound to the buttons below as handlers on this one instance.
            var ui = canvas.AddComponent<UIControl_FreeVersion>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            // The header and price texts start empty, and the script keeps their GameObjects
            // rather than their Text components.
            ui.header = Text(canvas, "header", "", 0, 400).gameObject;
            ui.reg_price = Text(canvas, "reg_price", "USD $14.99", -99, -120).gameObject;
            ui.price = Text(canvas, "price", "", -99, -152).gameObject;
            ui.sale_stamp = Image(canvas, "sale_stamp", -400, -150, 150, 150).gameObject;
            ui.buyButton = Button(canvas, "BuyNow", "BUY NOW", ui.buyNow, 256, -182).gameObject;
            ui.opening_browser_window = Text(canvas, "opening_browser_window", "Opening a browser window...", 0, -260).gameObject;
            ui.inputField = Input(canvas, "InputField", -150, 150);
            // The hint is set through a child looked up by the name Placeholder, so this fails
            // unless Input has made a child with that name.
            ui.inputField.transform.Find("Placeholder").GetComponent<UnityEngine.UI.Text>().text = "Enter your unlock key";
            Button(canvas, "Unlock", "UNLOCK", ui.unlock, 150, 150);
            ui.wrong_key = Text(canvas, "wrong_key", "Sorry, that key is not valid.", 0, 80).gameObject;
            Button(canvas, "KingstonJamaica", "PLAY KINGSTON FREE", ui.selectLevel1, -300, -380);
            Button(canvas, "TorontoIsland", "PLAY TORONTO FREE", ui.selectLevel2, 300, -380);
            Button(canvas, "Back", "BACK", ui.selectIntro, -800, -450);
        }

        static void PlayingLimitedVersion()
        {
            GameObject canvas = Canvas();
            var ui = canvas.AddComponent<UIControl_PlayingLimitedVersion>();
            Panel(canvas, "Panel", 0, 0, 1920, 1080);
            Text(canvas, "header", "YOU ARE PLAYING THE LIMITED VERSION: A TIME TRIAL", 0, 400);
            Button(canvas, "PlayFree", "PLAY FREE", ui.playFree, -200, 0);
            Button(canvas, "BuyNow", "BUY NOW", ui.buyNow, 200, 0);
            // The loading overlay covers the full 1920 by 1080 area and has its bar as a child;
            // hiding the overlay hides the bar as well, and ui keeps references to both.
            ui.LoadingScene = Panel(canvas, "LoadingScene", 0, 0, 1920, 1080);
            ui.LoadingBar = Image(ui.LoadingScene, "LoadingBar", 0, -300, 800, 40);
            ui.LoadingScene.SetActive(false);
        }
    }
}
