/*
 * Routes notifications by integer event type to delegates that receive the sending GameObject.
 * AddListener appends a delegate to its type's list, creating the list on first use and skipping a
 * delegate that is already present. RemoveListener drops the delegate, and SendEvent calls every
 * delegate of the type in registration order. For a type with no list, RemoveListener and
 * SendEvent both do nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PrineVan.Common
{
    /// <summary>
    /// イベント通知用デリゲート
    /// </summary>
    /// <param name="go">GameObject</param>
    public delegate void EventDelegate(GameObject go);

    /// <summary>
    /// イベント管理クラス
    /// シングルトンクラス
    /// </summary>
    public class EventManager : SingletonMonoBehaviour<EventManager>
    {
        #region member variable

        /// <summary>
        /// A list stays in the map after its last delegate is removed. An empty list just makes
        /// SendEvent call nothing.
        /// </summary>
        private Dictionary<int, List<EventDelegate>> events = new Dictionary<int, List<EventDelegate>>();

        #endregion


        #region member method

        /// <summary>
        /// リスナー登録
        /// </summary>
        /// <param name="eventType">イベントタイプ</param>
        /// <param name="eventDelegate">イベントデリゲート</param>
        public void AddListener(int eventType, EventDelegate eventDelegate)
        {
            List<EventDelegate> delegateEvents;
            if (events.TryGetValue(eventType, out delegateEvents))
            {
                // 未登録であれば登録
                if (!delegateEvents.Contains(eventDelegate))
                {
                    // Delegate equality compares both the target object and the method, so the
                    // same method on the same object is stored once per event type.
                    delegateEvents.Add(eventDelegate);
                }
            }
            else
            {
                List<EventDelegate> newDelegateEvents = new List<EventDelegate>();
                newDelegateEvents.Add(eventDelegate);
                events.Add(eventType, newDelegateEvents);
            }
        }

        /// <summary>
        /// リスナー登録解除
        /// </summary>
        /// <param name="eventType">イベントタイプ</param>
        /// <param name="eventDelegate">イベントデリゲート</param>
        public void RemoveListener(int eventType, EventDelegate eventDelegate)
        {
            List<EventDelegate> delegateEvents;

            if (events.TryGetValue(eventType, out delegateEvents))
            {
                // Removing a delegate that was never added leaves the list unchanged.
                delegateEvents.Remove(eventDelegate);
            }
        }

        /// <summary>
        /// イベントの送信
        /// </summary>
        /// <param name="eventType">イベントタイプ</param>
        /// <param name="go">GameObject</param>
        public void SendEvent(int eventType, GameObject go)
        {
            List<EventDelegate> delegateEvents;

            if (events.TryGetValue(eventType, out delegateEvents))
            {
                foreach (EventDelegate eventDelegate in delegateEvents)
                {
                    // Handlers run inside the foreach over the stored list. A handler therefore
                    // must not add or remove listeners of this same type during the send, because
                    // List<T> throws when it changes during enumeration.
                    eventDelegate(go);
                }
            }
        }
        #endregion
    }
}
