/*
 * Declares an interface whose implementers return a parent as a string.
 */
using UnityEngine;

 public interface ItemSp {
     string getParent();

}
