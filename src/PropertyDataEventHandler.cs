/*
 * Event handler delegate receiving the sender and PropertyDataEventArgs.
 */
namespace OblaLio
{
    public delegate void PropertyDataEventHandler(object sender, PropertyDataEventArgs e);
}
