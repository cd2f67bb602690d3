/*
 * Lazily created singleton that keeps the EnteringBattle flag in step with event-center events: it
 * turns true on a battle-entry attempt, and false on cancellation or when a scene switch leaves
 * "Battle".
 */
using System;
using System.Linq;

namespace Assets.Scripts.Tools
{
    public class StatusCenter
    {
        public Status<Boolean> EnteringBattle = new Status<bool>(false);

        public static StatusCenter _instance;

        public static StatusCenter Instance
        {
            get { return _instance ?? (_instance = new StatusCenter()); }
        }

        public StatusCenter() { }

        /// <summary>
        /// Call once after creation; each call adds another set of listeners to the event center.
        /// </summary>
        public void Init()
        {
            InitEvent();
        }

        private void InitEvent()
        {
            EventCenter.Instance.TryEnterBattle.AddListener(() => EnteringBattle.Set(true));
            EventCenter.Instance.CancelEnterBattle.AddListener(() => EnteringBattle.Set(false));

            EventCenter.Instance.SceneSwitch.AddListener((from, to) =>
            {
                if (from == "Battle" && to != "Battle")
                {
                    EnteringBattle.Set(false);
                }
            });
        }

        public static void Destroy()
        {
            _instance = null;
        }
    }
}
