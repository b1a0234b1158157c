using System;

namespace NORVARIO.SelfCare.App.Annotations
{
    /// <summary>Поиск экземпляра класса ImplicitlyUsedAttribute.</summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary> Обычный вызов метода, таких как свойство, метод </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,

        /// <summary> Чтение значения объекта, например: public int Foo -> вернет Foo </summary>
        Access = 1,

        /// <summary> При заполнении значения объекта нужно выставить: public int Foo работа будет вестись с Foo </summary>
        Assign = 2,

        /// <summary>
        /// Хозяин модуля. Будет использоваться по умолчанию, если не будут ни каких заявлений.
        /// Класс создается только наследники, и создание класса всегда уделяется известно компилятору. класс может быть создан
        /// компилятором , В то время как при сборке типов производных понял не был. В этом случае, не должны это для
        /// класса как разрабатываемых не используются, потому что компилятор генерирует код, который создает его.
        /// </summary>
        InstantiatedWithFixedConstructorSignature = 4,

        /// <summary>
        /// Используется как хозяин только при присутствии <see cref="Default" />.
        /// Создание класса уделяется известным, но невозможно его анализировать.
        /// Этот тип класса, не должны быть помечены как не используемые, даже если в нашем коде не еще используется,
        /// потому что его экземпляры вызываются, но не с помощью конструкторов.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8
    }
}
