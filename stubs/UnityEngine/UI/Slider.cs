// Stand-in for UnityEngine.UI.Slider (Unity engine): a value clamped to 0..1 (m_MinValue..m_MaxValue); onValueChanged fires when it changes; a horizontal move while selected steps it by a tenth of the range.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Fires onValueChanged only when the clamped value changes; unlike Unity, left and right
    /// always step it a tenth, even with a selectable neighbour that way.
    /// </summary>
    public class Slider : Selectable
    {
        [Serializable]
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField] private float m_MinValue = 0f;
        [SerializeField] private float m_MaxValue = 1f;
        [SerializeField] private float m_Value;
        [SerializeField] private SliderEvent m_OnValueChanged = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public override void OnMove(AxisEventData eventData)
        {
            float step = (m_MaxValue - m_MinValue) * 0.1f;
            if (eventData.moveDir == MoveDirection.Right && IsActive() && IsInteractable())
            {
                Set(m_Value + step);
            }
            else if (eventData.moveDir == MoveDirection.Left && IsActive() && IsInteractable())
            {
                Set(m_Value - step);
            }
            else
            {
                base.OnMove(eventData);
            }
        }

        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, m_MinValue, m_MaxValue);
            if (clamped == m_Value)
            {
                return;
            }
            m_Value = clamped;
            m_OnValueChanged.Invoke(clamped);
        }
    }
}
