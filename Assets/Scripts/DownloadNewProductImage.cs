using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DownloadNewProductImage : MonoBehaviour
{
    private string url = "https://downloads.example/tmp/am3d2_available/newGameImage.jpg";
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(LoadImage(url));
    }

    IEnumerator LoadImage(string loadedURL)
    {
        Texture2D texture = new Texture2D(0, 0);
        // Yielding on the WWW resumes the coroutine only after the download finishes.
        WWW www = new WWW(loadedURL);

        // wait for texture to load
        yield return www;

        // add loaded texture to variable
        texture = www.texture;
        // The rect covers the whole texture, and pivot (0.5, 0.5) centers the sprite.
        Sprite sprite = Sprite.Create(texture,
            new Rect(0.0f, 0.0f, texture.width, texture.height),
            new Vector2(0.5f, 0.5f));
        // Needs an Image on this same GameObject.
        transform.GetComponent<Image>().sprite = sprite;
    }
}
