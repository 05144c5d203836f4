// Stand-in for BepInEx, Unity, TextMeshPro, Risk of Rain 2 and MMHOOK; the start plays the host's part.
using System;
using System.Reflection;
using RoR2.UI;
using TMPro;
using UnityEngine;

new EnableHealthNumberDisplay.EnableHealthNumberDisplay().Awake();
for (int i = 0; i + 2 < args.Length; i += 3)
{
  var card = new AllyCardController();
  card.healthBar.source = new RoR2.HealthComponent { name = args[i], combinedHealth = float.Parse(args[i + 1]), fullHealth = float.Parse(args[i + 2]) };
  card.SendMessage("Awake");
  card.Frame(0.05F);
  card.healthBar.source.combinedHealth = 0;
  card.Frame(0.1F);
  Console.WriteLine(card.nameLabel.text);
}

namespace BepInEx
{
  public class BepInPlugin : Attribute { public BepInPlugin(string guid, string name, string version) { } }
  public class BaseUnityPlugin : MonoBehaviour { }
}

namespace UnityEngine
{
  public class MonoBehaviour
  {
    public string name;
    string method;
    float time, next, rate;
    public void InvokeRepeating(string methodName, float time, float repeatRate) => (method, next, rate) = (methodName, this.time + time, repeatRate);
    public void Frame(float length)
    {
      for (time += length; method != null && next <= time; next += rate)
        SendMessage(method);
      SendMessage("LateUpdate");
    }
    /// <summary>
    /// Finds only non-public methods and throws when one is missing; Unity's SendMessage also finds
    /// public ones and just logs an error.
    /// </summary>
    public void SendMessage(string methodName) => GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
  }
}

namespace TMPro
{
  public class TextMeshProUGUI { public string text; }
}

namespace RoR2
{
  public class HealthComponent : MonoBehaviour { public float combinedHealth, fullHealth; }
}

namespace RoR2.UI
{
  public class HealthBar { public HealthComponent source; }
  public class AllyCardController : MonoBehaviour
  {
    public HealthBar healthBar = new();
    public TextMeshProUGUI nameLabel = new();
    void Awake() => On.RoR2.UI.AllyCardController.Awake(_ => { }, this);
    void LateUpdate() => On.RoR2.UI.AllyCardController.LateUpdate(c => c.UpdateInfo(), this);
    void UpdateInfo() => On.RoR2.UI.AllyCardController.UpdateInfo(c => c.nameLabel.text = c.healthBar.source.name, this);
  }
}

namespace On.RoR2.UI
{
  using Card = global::RoR2.UI.AllyCardController;
  public static class AllyCardController
  {
    public delegate void orig_Awake(Card self);
    public delegate void orig_LateUpdate(Card self);
    public delegate void orig_UpdateInfo(Card self);
    /// <summary>
    /// Unlike MMHOOK, with no hook set the card method throws instead of running the original.
    /// </summary>
    public static Action<orig_Awake, Card> Awake;
    public static Action<orig_LateUpdate, Card> LateUpdate;
    public static Action<orig_UpdateInfo, Card> UpdateInfo;
  }
}
