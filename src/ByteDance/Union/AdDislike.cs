/*
 * Forwards Unity calls by method name to an Android-side dislike object held as an
 * AndroidJavaObject, so both methods depend on the handle given to the internal constructor.
 */
using UnityEngine;

namespace ByteDance.Union
{
    /// <summary>
    /// 点击的反馈，java dislike方法对用unity回调页面
    /// </summary>
    public sealed class AdDislike
    {
        /// <summary>
        ///自定义dialog弹窗，传一个dislike的listener，用于监听点击dislike的事件
        /// </summary>
        public void ShowDislikeDialog()
        {
            _ad.Call("showDislikeDialog");
        }

        /// <summary>
        /// 初始化dislike相关监听事件（UnionDislike.DislikeInteractionCallback）
        /// </summary>
        /// <param name="listener"></param>
        public void SetDislikeInteractionCallback(IDislikeInteractionListener listener)
        {
            // The Unity listener is wrapped in DislikeInteractionCallback, and that wrapper, not
            // the listener itself, is what is passed to Java.
            var callback = new DislikeInteractionCallback(listener);
            _ad.Call("setDislikeInteractionCallback", callback);
        }

        private readonly AndroidJavaObject _ad;

        internal AdDislike(AndroidJavaObject ad)
            => _ad = ad;
    }
}
