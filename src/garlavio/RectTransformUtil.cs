using UnityEngine;

namespace garlavio
{
    /// <summary>
    /// 更易创建 UI 物件。
    /// </summary>
    public class RectTransformUtil
    {
        /// <summary>
        /// 用以创建出满版的空 UI 物件。
        /// </summary>
        /// <param name="name">UI 物件名称</param>
        /// <param name="parent">上层物件</param>
        /// <returns>创建的 UI 实例</returns>
        public static RectTransform CreateFullUIObject(string name, Transform parent)
        {
            // Both anchors span the whole parent and the offset and size delta are zero, so the
            // object stretches to exactly fill its parent.
            return RectTransformUtil.CreateRectObject(name, parent, Vector2.zero, Vector2.one, Vector2.zero, Vector2.zero);
        }
        /// <summary>
        /// 用以创建出空 UI 物件。
        /// </summary>
        /// <param name="name">UI 物件名称</param>
        /// <param name="parent">上层物件</param>
        /// <param name="anchorMin">锚点最小值</param>
        /// <param name="anchorMax">锚点最大值</param>
        /// <param name="anchoredPosition">锚点位置</param>
        /// <param name="sizeDelta">大小</param>
        /// <returns>创建的 UI 实例</returns>
        public static RectTransform CreateRectObject(string name, Transform parent, Vector2 anchorMin, Vector2 anchorMax, Vector2 anchoredPosition, Vector2 sizeDelta)
        {
            RectTransform ret;

            // 建立基本结构
            ret = new GameObject().AddComponent(typeof(RectTransform)) as RectTransform;
            ret.name = name;
            // Passing false keeps the local values rather than the world position, so the anchor
            // settings below are read in the parent's space.
            ret.SetParent(parent, false);

            ret.anchorMin = anchorMin;
            ret.anchorMax = anchorMax;
            ret.anchoredPosition = anchoredPosition;
            ret.sizeDelta = sizeDelta;

            return ret;
        }
    }
}
