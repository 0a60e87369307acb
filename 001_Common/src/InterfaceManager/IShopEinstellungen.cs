/*
 * Shop settings holding an NiShop and raising an event on saving.
 */
namespace InterfaceManager
{
    using System;
    using GalmeVio.Interface;

    public interface IShopEinstellungen
    {
        event EventHandler SpeichernEvent;
        NiShop Shop { get; set; }
    }
}
