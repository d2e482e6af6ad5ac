// Sample activity app served by the backend stand-in as an S3 file.
var breaths = 0;
function breathe() {
    breaths++;
    document.getElementById("count").innerText = "Breaths: " + breaths;
}
