// Stand-in for the Google2u runtime: the base types that the generated sheet tables in
// src/Google2u derive from. The rows themselves come from src/Data, loaded by the example.
using System.Collections.Generic;
using UnityEngine;

namespace Google2u
{
    public interface IGoogle2uRow { }

    public interface IGoogle2uDB { }

    public abstract class Google2uComponentBase : MonoBehaviour
    {
        public abstract void AddRowGeneric(List<string> input);

        public abstract void Clear();
    }
}
