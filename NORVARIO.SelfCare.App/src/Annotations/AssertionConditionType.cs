namespace NORVARIO.SelfCare.App.Annotations
{
    /// <summary>Специальные условия для проверок</summary>
    public enum AssertionConditionType
    {
        /// <summary>Выражение всегда возвращает True, если завершает работу без исключений.</summary>
        IS_TRUE = 0,

        /// <summary>
        /// Выражение всегда возвращает False , если завершает работу без исключений  (false - значение для типов bool).
        /// </summary>
        IS_FALSE = 1,

        /// <summary> Выражение возвращает нулевое значение. </summary>
        IS_NULL = 2,

        /// <summary> Выражение возвращает ненулевое значение. </summary>
        IS_NOT_NULL = 3
    }
}
