/*
 * Shows a one-button message window through a static Instance. Start hides the window,
 * ShowNotification opens it with the given text, and OnButtonOk closes it.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class NotificationWindow : MonoBehaviour
{
    public static NotificationWindow Instance;
    [SerializeField] TextMeshProUGUI _notificationText;
    [SerializeField] GameObject _window;

    public void Start()
    {
        Instance = this;
        _window.SetActive(false);
    }

    public void ShowNotification(string text)
    {
        _window.SetActive(true);
        _notificationText.text = text;
    }

  public void OnButtonOk()
    {
        _window.SetActive(false);
    }
}
