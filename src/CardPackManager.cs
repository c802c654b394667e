/*
 * Exposes the inspector-assigned CardBox array of one pack as new lists, either filtered by type
 * or whole, in array order.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardPackManager: MonoBehaviour
{
    [SerializeField]
    private CardBox[] cards;

    public List<CardBox> getCardsOfType (Card.Type _type)
    {
        List<CardBox> res = new List<CardBox>();

        foreach (CardBox box in cards)
        {
            if (box.type == _type)
            {
                res.Add(box);
            }
        }

        return res;
    }

    /// <summary>
    /// Returns a copy, so callers can change the list without touching cards.
    /// </summary>
    public List<CardBox> getAllCards ()
    {
        List<CardBox> res = new List<CardBox>();

        foreach (CardBox box in cards)
        {
            res.Add(box);
        }

        return res;
    }
}
