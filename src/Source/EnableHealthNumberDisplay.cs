/*
 * Prefixes each ally card's name label with its current and full health by hooking
 * AllyCardController: its per-frame LateUpdate is replaced by a timer that the Awake hook starts,
 * and the UpdateInfo hook rewrites the label.
 */
using System;
using System.Reflection;
using BepInEx;
using RoR2.UI;
using TMPro;
using UnityEngine;

namespace EnableHealthNumberDisplay
{
  [BepInPlugin("top.norrivia.EnableHealthNumberDisplay", "EnableHealthNumberDisplay", "1.0.0")]
  public class EnableHealthNumberDisplay : BaseUnityPlugin
  {
    public void Awake()
    {
      // orig is never called, so the card's own per-frame update does not run.
      On.RoR2.UI.AllyCardController.LateUpdate += delegate(On.RoR2.UI.AllyCardController.orig_LateUpdate orig, AllyCardController self)
      {
        // 因为 AllyCardController 中的 LateUpdate 方法伴有闪烁效果，所以这里的逻辑为无需逻辑
      };
      On.RoR2.UI.AllyCardController.Awake += delegate(On.RoR2.UI.AllyCardController.orig_Awake orig, AllyCardController self)
      {
        orig(self);
        MethodInfo updateInfo = typeof(AllyCardController).GetMethod("UpdateInfo",
          BindingFlags.Instance | BindingFlags.NonPublic);
        if (updateInfo != null)
          self.InvokeRepeating(updateInfo.Name, 0, 0.2F);
      };
      On.RoR2.UI.AllyCardController.UpdateInfo += delegate(On.RoR2.UI.AllyCardController.orig_UpdateInfo orig, AllyCardController self)
      {
        orig(self);
        // For example, an ally at 250 of 300 health gives "250/300|" followed by the name.
        string displayText = Convert.ToInt64(self.healthBar.source.combinedHealth)
                             + "/" + Convert.ToInt64(self.healthBar.source.fullHealth)
                             + "|" + self.nameLabel.text;
        // 因为 AllyCardController 会自动更新文字样式种类，所以这里的判断是为了以轻微代码效率降低或轻微代码可读性降低为代价正常显示血量数值
        if (self.nameLabel.text.Equals(displayText))
          return;
        self.nameLabel.text = displayText;
      };
    }
  }
}
