<Global.Microsoft.VisualBasic.CompilerServices.DesignerGenerated()>
Partial Class Form1
    Private Sub InitializeComponent()
        Me.Name = "Form1"
    End Sub
End Class
