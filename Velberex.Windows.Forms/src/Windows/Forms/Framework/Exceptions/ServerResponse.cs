/*
 * Shows a server's response in a rich text box; the constructor stores the text and the Load
 * handler writes it into the box.
 */
using System;
using System.Drawing;

namespace Velberex.Windows.Forms.Framework.Exceptions;

public partial class ServerResponse : MaterialForm
{
    private readonly string serverResponse;

    public ServerResponse(string serverResponse)
    {
        InitializeComponent();
        this.serverResponse = serverResponse;
    }

    private void ServerResponse_Load(object sender, EventArgs e)
    {
        // If Populated() reports no content, a red italic notice is written instead of leaving the
        // box blank.
        if (serverResponse.Populated())
        {
            rtbData.Text = serverResponse;
        }
        else
        {
            rtbData.Write("The server didn't return any data.", Color.Red, FontStyle.Italic);
        }
    }
}
